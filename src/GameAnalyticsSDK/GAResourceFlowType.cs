namespace GameAnalyticsSDK
{
    /**
     * Nested enumeration for resource flow type, values are: Source, Sink
     */
    public enum GAResourceFlowType
    {
        /// <summary>
        /// Source is 1 and Sink is 2; default(GAResourceFlowType) is unnamed.
        /// </summary>
        Source = 1,
        Sink = 2
    }
}

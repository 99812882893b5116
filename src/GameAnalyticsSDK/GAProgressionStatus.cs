namespace GameAnalyticsSDK
{
    /**
     * Nested enumeration for progression status, values are: Start, Complete, Fail
     */
    public enum GAProgressionStatus
    {
        /// <summary>
        /// Values run 1 to 3 with no zero member, so the default is unnamed.
        /// </summary>
        Start = 1,
        Complete = 2,
        Fail = 3
    }
}

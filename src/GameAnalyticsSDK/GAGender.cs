namespace GameAnalyticsSDK
{
    /**
     * Typesafe enumeration for gender, values are: Male, Female
     */
    public enum GAGender
    {
        /// <summary>
        /// Starts at 1, so default(GAGender) matches no member.
        /// </summary>
        Male = 1,
        Female = 2
    }
}

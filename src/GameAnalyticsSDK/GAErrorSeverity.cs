/*
 * Error severity levels, numbered from 1 for Debug up to 5 for Critical.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }
    
}

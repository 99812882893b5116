/*
 * Platform choice, with None as 0, then iOS as 1 and Android as 2.
 */
namespace GameAnalyticsSDK
{
    public enum GAPlatform
    {
        None = 0,
        iOS,
        Android
    }
}

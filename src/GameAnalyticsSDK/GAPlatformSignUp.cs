/*
 * Sign-up platforms, numbered from 0, so iOS is 0 and Android 1.
 */
namespace GameAnalyticsSDK
{
    public enum GAPlatformSignUp
    {
        iOS = 0,
        Android
    }
}

// Stand-in for the Tutela network-measurement SDK (not to be had here): initialisation only,
// which fails for an empty key and succeeds otherwise. Nothing is measured.
using System;

namespace Tutela
{
    public static class TutelaSDK
    {
        public static event EventHandler Initialized;
        public static event EventHandler FailedToInitialize;

        public static void InitializeWithAPIKey(string apiKey)
        {
            if (string.IsNullOrEmpty(apiKey))
                FailedToInitialize?.Invoke(null, EventArgs.Empty);
            else
                Initialized?.Invoke(null, EventArgs.Empty);
        }
    }
}

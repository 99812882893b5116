/*
 * Starts the Tutela SDK from this component's Start, after hooking its initialization events.
 */
using UnityEngine;

public class TutelaStuff : MonoBehaviour {

    void Start() {
        Tutela.TutelaSDK.Initialized += (sender, e) => {
        };

        Tutela.TutelaSDK.FailedToInitialize += (sender, e) => {
        };

        Tutela.TutelaSDK.InitializeWithAPIKey("TUTELA_API_KEY_PLACEHOLDER");
    }
}

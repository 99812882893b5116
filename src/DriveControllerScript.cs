using UnityEngine;

/// <summary>
/// The on-screen driving buttons: each flag is true while its button is held.
/// </summary>
public class DriveControllerScript : MonoBehaviour {
	public static DriveControllerScript instance;

	public bool Throttle;
	public bool Reverse;
	public bool LeftSteer;
	public bool RightSteer;
	public bool HandBreak;

	void Awake() {
		instance = this;
	}
}

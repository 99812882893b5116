using UnityEngine;

/// <summary>
/// Holds the gameplay scene's car and the anchor that the main camera follows.
/// </summary>
public class GameplayDirector : MonoBehaviour {
	public GameObject theCar;
	public GameObject mainCameraAnchor;

	public static GameplayDirector Instance { get; private set; }

	void Awake() {
		Instance = this;
	}
}

using UnityEngine;

/// <summary>
/// Carries the car's body colour from the garage into the gameplay scenes.
/// </summary>
public class DontDestroySingleton : MonoBehaviour {
	public Color spawnCarColor;

	public static DontDestroySingleton Instance { get; private set; }

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}

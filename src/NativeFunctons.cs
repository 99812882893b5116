using System.IO;
using UnityEngine;

/// <summary>
/// The phone's native calls: sharing a picture of the screen.
/// </summary>
public class NativeFunctons : MonoBehaviour {
	public static NativeFunctons Instance { get; private set; }

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void shareImage1() {
		string path = Path.Combine(Application.persistentDataPath, "shareImage1.png");
		ScreenCapture.CaptureScreenshot(path);
		Application.OpenURL("file://" + path);
	}
}

using UnityEngine;

/// <summary>
/// Applies the profile's picks to the garage car. Colour indices 0-8 follow the order of the
/// profile's flags; damp indices 0-4 are 100, 75, 50, 25 and 0 % of the stock ride height; rim
/// indices 0-4 are the models Rim1-Rim5 on every wheel.
/// </summary>
public class Ta4kaTuning : MonoBehaviour {
	// How far the front or the back of the body comes down at 0 % ride height
	public float dampTravel = 0.1f;

	static readonly Color[] colors = {
		new Color(1f, 1f, 1f),		// white
		new Color(0f, 0f, 0f),		// black
		new Color(1f, 0.4f, 0.7f),	// pink
		new Color(0f, 0f, 1f),		// blue
		new Color(0f, 1f, 0f),		// green
		new Color(1f, 0f, 0f),		// red
		new Color(0f, 0f, 0.5f),	// dark blue
		new Color(1f, 1f, 0f),		// yellow
		new Color(1f, 0.5f, 0f)		// orange
	};
	static readonly float[] rideHeights = { 1f, 0.75f, 0.5f, 0.25f, 0f };
	const int rimCount = 5;

	public static Ta4kaTuning Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	public void TuneThisCar(Transform car) {
		TuneGlassColor(car);
		TuneWheelsColor(car);
		TuneBodyColor(car);
		TuneBackHeadlampsColor(car);
		TuneFrontHeadlampsColor(car);
		TuneFrontDamp(car);
		TuneBackDamp(car);
		TuneRims(car);
	}

	public void TuneGlassColor(Transform car) {
		SetPartColor(car, "GlassMeshColor", NewPersistentPlayerData.Instance.GetPickedGlassColor());
	}

	public void TuneWheelsColor(Transform car) {
		SetPartColor(car, "WheelsMeshColor", NewPersistentPlayerData.Instance.GetPickedWheelsColor());
	}

	public void TuneBodyColor(Transform car) {
		SetPartColor(car, "BodyMeshColor", NewPersistentPlayerData.Instance.GetPickedBodyColor());
		DontDestroySingleton.Instance.spawnCarColor = colors[NewPersistentPlayerData.Instance.GetPickedBodyColor()];
	}

	public void TuneBackHeadlampsColor(Transform car) {
		SetPartColor(car, "BackHeadlampsMeshColor", NewPersistentPlayerData.Instance.GetPickedBackHeadlampsColor());
	}

	public void TuneFrontHeadlampsColor(Transform car) {
		SetPartColor(car, "FrontHeadlampsMeshColor", NewPersistentPlayerData.Instance.GetPickedFrontHeadlampsColor());
	}

	public void TuneFrontDamp(Transform car) {
		LowerPart(car.Find("BodyFront"), NewPersistentPlayerData.Instance.GetPickedFrontDamp());
	}

	public void TuneBackDamp(Transform car) {
		LowerPart(car.Find("BodyBack"), NewPersistentPlayerData.Instance.GetPickedBackDamp());
	}

	public void TuneRims(Transform car) {
		int picked = NewPersistentPlayerData.Instance.GetPickedWheels();
		foreach (Transform wheel in car) {
			for (int i = 0; i < rimCount; i++) {
				Transform rim = wheel.Find("Rim" + (i + 1));
				if (rim != null) rim.gameObject.SetActive(i == picked);
			}
		}
	}

	// Material copies are named "<name> (Instance)", as in VehicleGameplayController.
	void SetPartColor(Transform car, string materialName, int colorIndex) {
		foreach (MeshRenderer meshRenderer in car.GetComponentsInChildren<MeshRenderer>(true)) {
			foreach (Material material in meshRenderer.materials) {
				if (material.name == materialName + " (Instance)") material.SetColor("_BaseColor", colors[colorIndex]);
			}
		}
	}

	void LowerPart(Transform part, int dampIndex) {
		part.localPosition = new Vector3(part.localPosition.x, -dampTravel * (1f - rideHeights[dampIndex]), part.localPosition.z);
	}
}

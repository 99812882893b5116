/*
 * When the car starts, tints its body material with the colour stored in DontDestroySingleton, or
 * white when that is absent, and parents the main camera anchor to the car's centre of mass.
 */
using UnityEngine;

public class VehicleGameplayController : MonoBehaviour {
	public GameObject bodyMesh;
	public GameObject centerOfMass;

	void Start() {
		MeshRenderer meshRenderer = bodyMesh.GetComponent<MeshRenderer>();

		Color color;
		if(DontDestroySingleton.Instance != null) {
			color = DontDestroySingleton.Instance.spawnCarColor;
		} else {
			color = new Color(1f, 1f, 1f, 1);
		}

		Material[] materials = meshRenderer.materials;
		foreach (Material material in materials) {
			// Renderer.materials returns instanced copies whose names end in " (Instance)", so
			// only the body colour slot matches this name.
			if(material.name == "BodyMeshColor (Instance)") material.SetColor("_BaseColor", color);
		}

		if(GameplayDirector.Instance != null && GameplayDirector.Instance.mainCameraAnchor != null) {
			GameplayDirector.Instance.mainCameraAnchor.transform.parent = centerOfMass.transform;
			GameplayDirector.Instance.mainCameraAnchor.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
}

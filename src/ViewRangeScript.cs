/*
 * Shows or hides scenery by its distance to the player's car, with each range a whole-number
 * distance in world units. Start runs one full pass that walks every group's hierarchy down to
 * objects with a MeshRenderer. After that, Update treats the direct children of all nine groups as
 * one combined list and checks at most 50 of them per frame, resuming where the last frame stopped
 * and wrapping to the start after the fence group.
 */
using UnityEngine;

/// <summary>
/// Эта дрянь отключает объекты когда они далеко от игрока.
/// Лучше не трогать.
/// </summary>

public class ViewRangeScript : MonoBehaviour {
	// Prefabs
	public GameObject roads;
	public GameObject sidewalks;
	public GameObject buildings;
	public GameObject billboards;
	public GameObject bigProps;
	public GameObject smallProps;
	public GameObject papers;
	public GameObject cars;
	public GameObject fence;
	
	// Player
	public GameObject theCar;
	
	// Ranges
	public int roadsRange = 1;
	public int sidewalksRange = 1;
	public int buildingsRange = 1;
	public int billboardsRange = 1;
	public int bigPropsRange = 1;
	public int smallPropsRange = 1;
	public int papersRange = 1;
	public int carsRange = 1;
	public int fenceRange = 1;

    // Update v2
    int currentUpdatingObjectIndex = 0;
    /// <summary>
    /// Children checked per frame; e.g. with 420 children in total, one full sweep takes 9 frames,
    /// eight of 50 and one of 20.
    /// </summary>
    int maxObjectsPerUpdate = 50;

	/// <summary>
	/// Only the batched pass runs per frame; the recursive pass runs once in Start.
	/// </summary>
	void Update() {
        UpdateV2();
	}

    /// <summary>
    /// One full recursive pass, so every object starts in the right state before batching begins.
    /// </summary>
    void Start() {
        UpdateV1();
    }

    void UpdateV1() {
        RecurrentObject(roads, roadsRange);
        RecurrentObject(sidewalks, sidewalksRange);
        RecurrentObject(buildings, buildingsRange);
        RecurrentObject(billboards, billboardsRange);
        RecurrentObject(bigProps, bigPropsRange);
        RecurrentObject(smallProps, smallPropsRange);
        RecurrentObject(papers, papersRange);
        RecurrentObject(cars, carsRange);
        RecurrentObject(fence, fenceRange);
    }

    /// <summary>
    /// totalChildCount holds the combined index of each group's first child, so the index minus it
    /// gives the child within that group; e.g. with 30 roads, index 35 maps to sidewalks child 5.
    /// </summary>
    void UpdateV2() {
        int loopCount = 0;
        int totalChildCount = 0;
        while (roads.transform.childCount > currentUpdatingObjectIndex) {
            var child = roads.transform.GetChild(currentUpdatingObjectIndex);
            // Only direct children are toggled here, unlike Start's recursive pass; a child
            // farther than roadsRange is set inactive.
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= roadsRange);
            currentUpdatingObjectIndex++;
            // Returns with the index kept, so the next frame continues from the following child.
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += roads.transform.childCount;
        while (sidewalks.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = sidewalks.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= sidewalksRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += sidewalks.transform.childCount;
        while (buildings.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = buildings.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= buildingsRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += buildings.transform.childCount;
        while (billboards.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = billboards.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= billboardsRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += billboards.transform.childCount;
        while (bigProps.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = bigProps.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= bigPropsRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += bigProps.transform.childCount;
        while (smallProps.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = smallProps.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= smallPropsRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += smallProps.transform.childCount;
        while (papers.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = papers.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= papersRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += papers.transform.childCount;
        while (cars.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = cars.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= carsRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        totalChildCount += cars.transform.childCount;
        while (fence.transform.childCount + totalChildCount > currentUpdatingObjectIndex) {
            var child = fence.transform.GetChild(currentUpdatingObjectIndex - totalChildCount);
            child.gameObject.SetActive(Vector3.Distance(theCar.transform.position, child.position) <= fenceRange);
            currentUpdatingObjectIndex++;
            if (++loopCount == maxObjectsPerUpdate) return;
        }

        // Reached only when the fence group was finished within this frame's budget; the next
        // frame starts again from the first road.
        currentUpdatingObjectIndex = 0;
    }

    /// <summary>
    /// Depth-first over obj's children: a child with its own MeshRenderer is toggled by distance
    /// and its subtree is skipped, while a child without one keeps its state and its own children
    /// are checked instead.
    /// </summary>
    void RecurrentObject(GameObject obj, int viewRange) {
        foreach (Transform i in obj.transform) {
            MeshRenderer renderer = i.gameObject.GetComponent<MeshRenderer>();
            if(renderer != null) {
                // The comparison is <=, so an object exactly at viewRange stays active.
                i.gameObject.SetActive(Vector3.Distance(theCar.transform.position, i.position) <= viewRange);
            } else {
                RecurrentObject(i.gameObject, viewRange);
            }
        }
    }
}

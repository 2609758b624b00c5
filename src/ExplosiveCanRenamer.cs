/*
 * Unless the shared ball count is zero, gives one random child the explosive material and name and
 * another the extra-ball material and name, then removes this component.
 */
using UnityEngine;

public class ExplosiveCanRenamer : MonoBehaviour {

	public Transform [] totalObjects;
	public Material explosiveMaterial;
	public Material extraBallMaterial;
	// Use this for initialization
	void Start () {
		if(touchControl.ballCount==0)
			return;
		totalObjects=gameObject.GetComponentsInChildren<Transform>();
		// The int Range excludes its upper bound, and starting at 1 skips index 0, which holds
		// this object's own Transform; if both picks match, that child ends up named extra.
		int randomIndex=Random.Range(1,totalObjects.Length);
		int randomIndex2=Random.Range(1,totalObjects.Length);
		totalObjects[randomIndex].renderer.material=explosiveMaterial;
		totalObjects[randomIndex2].renderer.material=extraBallMaterial;
		totalObjects[randomIndex].name="explosive";
		totalObjects[randomIndex2].name="extra";
		Destroy(this);
	}
}

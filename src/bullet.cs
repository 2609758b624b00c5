using UnityEngine;

public class bullet : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit along local x every frame, so the speed depends on frame rate.
		transform.Translate(1,0,0);
	}
}

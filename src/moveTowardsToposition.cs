using UnityEngine;

public class moveTowardsToposition : MonoBehaviour {

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}

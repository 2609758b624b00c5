/*
 * On each click while balls remain and time is not paused, clones the ball template at this object
 * and pushes it along the mouse ray, spending one ball; a click whose ray hits anything named with
 * "pause" throws nothing.
 */
using UnityEngine;

public class touchControl : MonoBehaviour {
	public static int ballCount;
	public int levelBalls=5;
	public GameObject ball;
	public float throwForce=1000;
	RaycastHit hit;

	void Awake () {
		ballCount=levelBalls;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)&&ballCount>0&&Time.timeScale>0)
		{
			Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit,1000)&&hit.collider.name.Contains("pause"))
				return;
			GameObject ballObj= Instantiate(ball,transform.position,transform.rotation) as GameObject;
			ballObj.GetComponent<Rigidbody>().AddForce(ray.direction*throwForce);
			ballCount--;
		}
	}
}

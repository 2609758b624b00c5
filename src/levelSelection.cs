/*
 * Raycasts each click up to 500 units and loads the cans or targets gameplay scene when the hit
 * collider's name contains can or target.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour {

	public RaycastHit hit;
	private bool onlyOnce=false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks within the first 0.2 seconds after the scene loads are ignored.
		if(Input.GetKeyDown(KeyCode.Mouse0)&&Time.timeSinceLevelLoad>.2f)
		{
			control(Input.mousePosition);
		}
	}
	
	void control(Vector3 point)
	{
		Ray ray= Camera.main.ScreenPointToRay(point);
		if (Physics.Raycast(ray, out hit,500)) {
			if(hit.collider.name.Contains("can")&&!onlyOnce)
			{
				// onlyOnce blocks a second click from starting another load before the scene
				// changes.
				onlyOnce=true;
				transform.Translate(30,0,0);
				Application.LoadLevel("cansGamePLay");
			}
			else if(hit.collider.name.Contains("target")&&!onlyOnce)
			{
				onlyOnce=true;
				transform.Translate(30,0,0);
				Application.LoadLevel("targetsGamePLay");
			}
		}
	}
}

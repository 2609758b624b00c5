/*
 * Raycasts clicks on in-game buttons: pause spawns a panel, hides the pause button and freezes
 * time 0.6 seconds later, resume undoes each of these steps, and home and restart reset time and
 * load the menu or reload the current scene.
 */
using UnityEngine;

public class pauseControl : MonoBehaviour {
	RaycastHit hit;
	public GameObject pausePrefab;
	GameObject currentPausePrefab;
	public GameObject gameLostPrefab;
	public Renderer pauseUIObject;
	bool canPaused=true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			control(Input.mousePosition);
		}

	}
	
	void latePause()
	{
		Time.timeScale=0;
	}
	
	void control(Vector3 point)
	{
		Ray ray= Camera.main.ScreenPointToRay(point);
		if (Physics.Raycast(ray, out hit,1000)) {
			if(hit.collider.name.Contains("pause")&&canPaused)
			{
				currentPausePrefab= Instantiate(pausePrefab) as GameObject;
				
				canPaused=false;
				pauseUIObject.enabled=false;
				Invoke("latePause",0.6f);
				
			}
			else if(hit.collider.name.Contains("home"))
			{
				// timeScale carries across scene loads, so it is reset to 1 before leaving.
				Time.timeScale=1;
				Application.LoadLevel("menu");
			}
			else if(hit.collider.name.Contains("resume"))
			{
				Time.timeScale=1;
				pauseUIObject.enabled=true;
				canPaused=true;
				// Cancelling matters when resume is clicked within the 0.6 second delay, since
				// time would otherwise freeze after resuming.
				CancelInvoke("latePause");
				Destroy(currentPausePrefab);
				
			}
			else if(hit.collider.name.Contains("restart"))
			{
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}
	}
}

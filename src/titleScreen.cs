/*
 * Loads the scene with index levelId after loadtime seconds, or at once on a click.
 */
using UnityEngine;

public class titleScreen : MonoBehaviour {
	public int levelId=1;
	public float loadtime=9;

	void Start () {
		Invoke ("loadLevel",loadtime);
	}

	void loadLevel(){
		Application.LoadLevel (levelId);
		}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0))
			Application.LoadLevel(levelId);
	}
}

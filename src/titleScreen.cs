using UnityEngine;

public class titleScreen : MonoBehaviour {
	public int levelId=1;
	public float loadtime=9;

	void Start () {
		// Loads the scene automatically after loadtime seconds unless a click loads it first.
		Invoke ("a1",loadtime);
	}

	void a1(){
		Application.LoadLevel (levelId);
		}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0))
			Application.LoadLevel(levelId);
	}
}

/*
 * Routes clicks on the main menu by raycasting up to 1000 units and matching the hit collider's
 * name. Play loads level selection, credits and backCredits move this object to a fixed spot and
 * back, review opens a store page on iOS or Android, and more asks the ads manager for more games.
 * Escape quits, and Start records the home position and waits for a request to url.
 */
using UnityEngine;
using System.Collections;

public class mainMenu : MonoBehaviour {

	public RaycastHit hit;
	public Vector3 originalLocation;
	public Vector3 creditslocation=new Vector3(30.5f,1,-10);
	public string url = "http://www.fendetia.example";
	public string moreUrl;
	public string reviewUrl;
	void Starts()
	{
		originalLocation=transform.position;
		GameObject.FindWithTag("AdsManager").GetComponent<Adsmanager>().createAdmobBanner();
	}


	IEnumerator Start()
	{
		originalLocation=transform.position;

		WWW www = new WWW (url);
		// Execution continues past this line only after the request completes.
		yield return www;
		
		
		// On platforms other than Android, reviewUrl is replaced once the download finishes.
		if(Application.platform!=RuntimePlatform.Android)
			reviewUrl="http://www.fendetia.example";
		
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			control(Input.mousePosition);
		}
	if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void control(Vector3 point)
	{
		Ray ray= Camera.main.ScreenPointToRay(point);
		if (Physics.Raycast(ray, out hit,1000)) {
			if(hit.collider.name.Contains("play"))
			{
				Application.LoadLevel("levelSelection");
			}
			else if(hit.collider.name.Contains("credits"))
			{
				transform.position=creditslocation;
			}
			else if(hit.collider.name.Contains("backCredits"))
			{
				// Contains is case-sensitive, so a collider named backCredits does not match the
				// credits test above and reaches this branch.
				transform.position=originalLocation;
			}
			else if(hit.collider.name.Contains("review"))
			{
				if(Application.platform==RuntimePlatform.IPhonePlayer)
				{
					Application.OpenURL("https://itunes.apple.com/us/app/tin-can-shoot/idYOUR_APP_ID?mt=8");
				}
				else if(Application.platform==RuntimePlatform.Android)
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
				}
			}
			else if(hit.collider.name.Contains("more"))
			{
				Adsmanager adsManager= GameObject.Find("AdsManager").GetComponent<Adsmanager>();
				if(adsManager!=null)
				{
					print ("ads manager found before ad calling");
					adsManager.showMoreGames();
				}
			}
		}
	}
}

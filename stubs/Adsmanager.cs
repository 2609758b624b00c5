// A stand-in for the ad service's manager: each call prints which ad was asked for and shows none.
using UnityEngine;

public class Adsmanager : MonoBehaviour {
	public void showAd(){print("ad: interstitial");}
	public void createAdmobBanner(){print("ad: banner");}
	public void showMoreGames(){print("ad: more games");}
}

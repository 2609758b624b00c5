/*
 * Drives a launched ball: when it leaves the view it is destroyed, unless no balls remain, in
 * which case it waits three seconds, moves the main camera, shows an ad and is then destroyed.
 * Collisions play its sound once, spawn a force object and an explosion on hitting an object named
 * explosive, and add a ball on hitting one named extra; each effect runs at most once per two
 * seconds.
 */
using UnityEngine;

public class ballControl : MonoBehaviour 
{
	Transform ballTransform;
	public GameObject forceObject;
	public GameObject explosionEffect;
	float lastExplosionTime;
	float lastExtraTime;
	bool played=false;
	public GameObject ballIncrement;

	public bool canRotate=true;
	public float rotationSpeed=50;

	void Start () {
		ballTransform=transform;
	}

	void endGameShowBestScore(){
			GameObject.FindGameObjectWithTag("MainCamera").transform.position=new Vector3(-6.02f,4.61f,-28.16f);

			GameObject.FindWithTag("AdsManager").GetComponent<Adsmanager>().showAd();
			Destroy(gameObject);
			Debug.Log("ball is destroyed");

	}
	void OnBecameInvisible()
	{
		if(touchControl.ballCount<=0)
			Invoke("endGameShowBestScore",3);
		else
		{
			Destroy(gameObject);
			Debug.Log("ball is destroyed");
		}
	}

	void OnCollisionEnter(Collision collision) {
		string nameOnCollision=collision.gameObject.name;
		// played lets the sound fire only on the first matching hit: cans while x is below 25,
		// targets while x is above it, so at exactly 25 neither plays.
		if(!played)
		{
			if(transform.position.x<25)
			{
				if(nameOnCollision.Contains("can")||nameOnCollision.Contains("Can"))
				{
					played=true;
					audio.Play();
				}
			}
		}
		if(!played)
		{
			if(transform.position.x>25)
			{
				if(nameOnCollision.Contains("arget"))
				{
					played=true;
					audio.Play();
				}
					
			}
		}
		
		if(nameOnCollision.Contains("explosive"))
		{
			// The two second cooldown means repeated contacts during one hit spawn one explosion;
			// lastExplosionTime starts at 0, so no explosion occurs within two seconds of the level
			// loading.
			if(Time.timeSinceLevelLoad-lastExplosionTime>2)
			{
				Instantiate(forceObject,transform.position,transform.rotation);
				Instantiate(explosionEffect,transform.position,transform.rotation);
				lastExplosionTime=Time.timeSinceLevelLoad;

			}
		}
		else if(nameOnCollision.Contains("extra"))
		{
			if(Time.timeSinceLevelLoad-lastExtraTime>2)
			{
				touchControl.ballCount++;
				lastExtraTime=Time.timeSinceLevelLoad;
				// The spawned increment indicator is destroyed one second after it appears.
				Destroy(Instantiate(ballIncrement),1);
				if(!played)
				{
					if(transform.position.x<25)
					{
						played=true;
						audio.Play();
					}
				}
			}	
		}
	}

}

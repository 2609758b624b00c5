/*
 * Drives each scene through Program.Do as typed commands would, then checks the captured console
 * output, loaded scene name, camera position and static counters. Scene first points the console
 * at this test's writer, then Program.Start resets the static state and builds scene 0 before
 * Engine.Load swaps in the wanted one, and one frame runs so Awake and Start have happened before
 * the test acts. Output accumulates across every Scene call within a test, so the Printed counts
 * cover the whole test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output=new StringWriter();

	void Scene(int index,RuntimePlatform platform=RuntimePlatform.LinuxPlayer){
		Console.SetOut(output);
		Program.Start(platform);
		Engine.Load(index);
		Do("wait 0.02");
	}
	void Do(params string[] commands){
		foreach(var c in commands)
			Program.Do(c);
	}
	/// <summary>
	/// Counts occurrences by splitting: text found twice leaves three pieces, so 3 - 1 = 2.
	/// </summary>
	void Printed(int times,string text){Assert.Equal(times,output.ToString().Split(text).Length-1);}
	void In(string scene){Assert.Equal(scene,Application.loadedLevelName);}
	Vector3 CameraAt(){return Camera.main.transform.position;}

	[Fact]
	public void TitleLoadsMenuAfterLoadtimeOrOnClick(){
		Scene(0);
		Do("wait 8.9");
		In("title");
		Do("wait 0.1");
		In("menu");
		Scene(0);
		Do("click");
		In("menu");
	}

	[Fact]
	public void MenuButtons(){
		Scene(1);
		Do("click credits");
		Assert.Equal(new Vector3(30.5f,1,-10),CameraAt());
		Do("click backCredits","click review","click more","key escape");
		Assert.Equal(new Vector3(),CameraAt());
		Printed(0,"open");
		Printed(1,"ad: more games");
		Assert.True(Application.quit);
		Scene(1,RuntimePlatform.Android);
		Do("click review");
		Scene(1,RuntimePlatform.IPhonePlayer);
		Do("click review","click play");
		Printed(1,"open https://play.google.com/");
		Printed(1,"open https://itunes.apple.com/");
		In("levelSelection");
	}

	[Fact]
	public void LevelSelectionIgnoresEarlyClick(){
		Scene(2);
		Do("click can");
		In("levelSelection");
		Do("wait 0.2","click can");
		In("cansGamePLay");
		Scene(2);
		Do("wait 0.2","click target");
		In("targetsGamePLay");
	}

	[Fact]
	public void PauseResumeRestartHome(){
		Scene(3);
		var button=GameObject.Find("pause").GetComponent<Renderer>();
		Do("click pause");
		Assert.False(button.enabled);
		Printed(1,"spawned pauseMenu(Clone)");
		Assert.Equal(1,Time.timeScale);
		Do("wait 0.6");
		Assert.Equal(0,Time.timeScale);
		Do("click resume");
		Assert.Equal(1,Time.timeScale);
		Assert.True(button.enabled);
		Printed(1,"removed pauseMenu(Clone)");
		Do("click pause","wait 0.6","click restart");
		// Two loads: the one from Scene and the one restart caused.
		Printed(2,"loaded cansGamePLay");
		Do("click pause","wait 0.6","click home");
		In("menu");
		Assert.Equal(1,Time.timeScale);
	}

	[Fact]
	public void MarkingNamesExplosiveAndExtra(){
		Scene(3);
		Assert.NotNull(GameObject.Find("extra"));
		foreach(var r in GameObject.Find("cans").GetComponentsInChildren<Renderer>())
			Assert.Equal(r.name.StartsWith("can")?null:r.name=="extra"?"extraBall":"explosive",r.material?.name);
	}

	[Fact]
	public void ThrowingSpendsBalls(){
		Scene(3);
		// A click on the can named extra hits nothing named pause, so each click throws a ball: 5
		// - 2 = 3.
		Do("click extra","click extra");
		Assert.Equal(3,touchControl.ballCount);
		Assert.True(Engine.objs.Last().GetComponent<Rigidbody>().force.z>0);
		// While paused the time scale is 0, so touchControl ignores this click.
		Do("click pause","wait 0.6","click extra","click resume");
		Assert.Equal(3,touchControl.ballCount);
		Do("click extra","click extra","click extra","click extra");
		Assert.Equal(0,touchControl.ballCount);
		// Four clicks with three balls left spend three and ignore the last, so 2 + 3 = 5 balls
		// were spawned.
		Printed(5,"spawned ball");
	}

	[Fact]
	public void BallHits(){
		Scene(3);
		new GameObject("explosive");
		Do("click extra","hit cans","hit cans","hit explosive");
		Printed(1,"sound");
		Printed(0,"spawned force");
		Do("wait 2","hit explosive","hit explosive");
		Printed(1,"spawned force(Clone)");
		Do("hit extra","hit extra","wait 1");
		Assert.Equal(5,touchControl.ballCount);
		Printed(1,"spawned ballIncrement(Clone)");
		Printed(1,"removed ballIncrement(Clone)");
		Scene(4);
		Do("click extra","hit targets","hit targets");
		Printed(2,"sound");
	}

	[Fact]
	public void BallOutOfView(){
		Scene(3);
		Do("click extra","gone");
		Printed(1,"removed ball(Clone)");
		Do("click extra","click extra","click extra","click extra","gone","wait 2.9");
		Assert.Equal(new Vector3(),CameraAt());
		Do("wait 0.1");
		Assert.Equal(new Vector3(-6.02f,4.61f,-28.16f),CameraAt());
		Printed(1,"ad: interstitial");
		Printed(2,"removed ball(Clone)");
	}

	[Fact]
	public void BulletMovesEachFrame(){
		Scene(4);
		var bullet=GameObject.Find("bullet").transform;
		float x=bullet.position.x;
		Do("wait 0.1");
		// 0.1 s is five frames, so the bullet gains one unit of x per frame.
		Assert.Equal(x+5,bullet.position.x);
	}
}

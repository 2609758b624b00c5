// Does the engine's part: builds the scenes, runs frames and turns typed commands into input.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	static void Main(string[] args){
		// The platform comes from the first argument by enum name, such as Android; a name that is
		// not a member makes Enum.Parse throw.
		Start(args.Length>0?Enum.Parse<RuntimePlatform>(args[0]):RuntimePlatform.LinuxPlayer);
		string line;
		while(!Application.quit&&(line=Console.ReadLine())!=null)
			Do(line);
	}

	public static void Start(RuntimePlatform platform){
		Application.platform=platform;
		Application.quit=false;
		Time.timeScale=1;
		// A scene's index here is what Engine.Load and LoadLevel by number use, and its name is
		// what LoadLevel by name looks up; the two gameplay scenes differ only in camera x and
		// object names.
		Engine.scenes=new (string,Action)[]{
			("title",()=>Cam(0).AddComponent<titleScreen>()),
			("menu",Menu),
			("levelSelection",()=>{Cam(0).AddComponent<levelSelection>();Place("can",0);Place("target",2);}),
			("cansGamePLay",()=>Game(0,"can")),
			("targetsGamePLay",()=>Game(30,"target"))};
		Engine.Load(0);
	}

	public static void Do(string line){
		// Splitting at the first space keeps the rest as one argument, so "click backCredits"
		// gives command "click" and name "backCredits".
		var words=line.Split(' ',2);
		string command=words[0],arg=words.Length>1?words[1]:"";
		var target=GameObject.Find(arg);
		// Spawned clones are appended to Engine.objs while templates are taken out, so the last
		// ballControl found belongs to the newest thrown ball.
		var ball=Engine.objs.Select(g=>g.GetComponent<ballControl>()).LastOrDefault(b=>b!=null);
		// One frame runs by default so the pressed input reaches Update exactly once; wait
		// replaces the count with seconds over the 0.02 s frame, so "wait 8.9" gives 445 frames
		// whatever the time scale.
		int frames=1;
		if(command=="click"&&(target!=null||arg==""))
		{
			// The offset from the camera makes ScreenPointToRay start the ray at the target's x
			// and y: with the camera at the origin and credits at (2,0,5), the mouse position is
			// (2,0,5) and the ray runs from (2,0,0) along +z into that unit box.
			Input.mousePosition=target==null?new Vector3():target.transform.position-Camera.main.transform.position;
			Input.down.Add(KeyCode.Mouse0);
		}
		else if(line=="key escape")
			Input.down.Add(KeyCode.Escape);
		else if(command=="wait"&&float.TryParse(arg,out var seconds))
			frames=(int)Math.Round(seconds/.02);
		else if(command=="hit"&&target!=null&&ball!=null)
			Engine.Call(ball,"OnCollisionEnter",new Collision{gameObject=target});
		else if(line=="gone"&&ball!=null)
			Engine.Call(ball,"OnBecameInvisible");
		else
		{
			Console.WriteLine(command=="where"&&target!=null?(object)target.transform.position:"cannot: "+line);
			frames=0;
		}
		for(;frames>0&&!Application.quit;frames--)
			Engine.Frame();
		Console.WriteLine(Application.loadedLevelName+" t="+Time.timeSinceLevelLoad.ToString("0.00")+" scale="+Time.timeScale+" balls="+touchControl.ballCount);
	}

	static GameObject Place(string name,float x,float y=0,float z=5){
		var g=new GameObject(name);
		g.transform.position=new Vector3(x,y,z);
		g.AddComponent<Collider>();
		return g;
	}
	static GameObject Cam(float x){
		var g=new GameObject("Main Camera"){tag="MainCamera"};
		g.transform.position=new Vector3(x,0,0);
		g.AddComponent<Camera>();
		return g;
	}
	static GameObject Prefab(string name){return Engine.Prefab(new GameObject(name));}
	static void Ads(){new GameObject("AdsManager"){tag="AdsManager"}.AddComponent<Adsmanager>();}

	static void Menu(){
		var back=Cam(0).AddComponent<mainMenu>().creditslocation;
		Place("play",0);
		Place("credits",2);
		Place("review",4);
		Place("more",6);
		Place("backCredits",back.x,back.y,back.z+5);
		Ads();
	}

	// The cans lie left of x = 25 and the targets right of it, as ballControl expects.
	static void Game(float x,string kind){
		var cam=Cam(x);
		var touch=cam.AddComponent<touchControl>();
		var pause=cam.AddComponent<pauseControl>();
		pause.pauseUIObject=Place("pause",x-3,2).AddComponent<Renderer>();
		pause.pausePrefab=Prefab("pauseMenu");
		// Each button is taken out of the scene and hung under the pause template, so it exists
		// only in the pause menu that Instantiate copies.
		for(int i=0;i<3;i++)
			Engine.Prefab(Place(new[]{"home","resume","restart"}[i],x+i*2,-2)).transform.parent=pause.pausePrefab.transform;
		var row=new GameObject(kind+"s").AddComponent<ExplosiveCanRenamer>();
		row.explosiveMaterial=new Material{name="explosive"};
		row.extraBallMaterial=new Material{name="extraBall"};
		for(int i=0;i<5;i++)
		{
			var item=Place(kind+i,x+i-2,0,10);
			item.AddComponent<Renderer>();
			item.transform.parent=row.transform;
		}
		var ball=Prefab("ball");
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Rigidbody>();
		var control=ball.AddComponent<ballControl>();
		control.forceObject=Prefab("force");
		control.explosionEffect=Prefab("explosion");
		control.ballIncrement=Prefab("ballIncrement");
		touch.ball=ball;
		if(x>25)
			new GameObject("bullet").AddComponent<bullet>();
		Ads();
	}
}

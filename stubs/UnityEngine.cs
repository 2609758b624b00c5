// A plain stand-in for the game engine's 4.x scripting API: only what the scripts call, and a small frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Console;

namespace UnityEngine;

public class Object {
	public virtual string name{get;set;}
	/// <summary>
	/// Only a GameObject can be copied: a component argument fails the cast, where Unity would
	/// clone its object and return the component.
	/// </summary>
	public static Object Instantiate(Object o,Vector3 p,Quaternion r){var g=(GameObject)Instantiate(o);g.transform.position=p;return g;}
	public static Object Instantiate(Object o){var g=Copy((GameObject)o,null);WriteLine("spawned "+(g.name+="(Clone)"));return g;}
	static GameObject Copy(GameObject t,Transform parent){
		var g=new GameObject(t.name){tag=t.tag};
		g.comps=t.comps.Select(c=>(Component)c.MemberwiseClone()).ToList();
		g.comps.ForEach(c=>c.gameObject=g);
		g.transform=g.GetComponent<Transform>();
		g.transform.kids=new List<Transform>();
		g.transform.parent=parent;
		foreach(var k in t.transform.kids)
			Copy(k.gameObject,g.transform);
		return g;
	}
	/// <summary>
	/// A GameObject and its children leave the scene, and a component is dropped, at once, where
	/// Unity destroys them after the current frame's updates.
	/// </summary>
	public static void Destroy(Object o,float t=0){
		if(t>0)
			Engine.Later(t,()=>Destroy(o));
		else if(o is Component c)
			c.gameObject.comps.Remove(c);
		else if(o is GameObject g&&Engine.objs.Contains(g))
		{
			Engine.Prefab(g);
			WriteLine("removed "+g.name);
		}
	}
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	public List<Component> comps=new List<Component>();
	public GameObject(string name){this.name=name;transform=AddComponent<Transform>();Engine.objs.Add(this);}
	public T AddComponent<T>() where T:Component,new(){var c=new T{gameObject=this};comps.Add(c);return c;}
	public T GetComponent<T>(){return comps.OfType<T>().FirstOrDefault();}
	public T[] GetComponentsInChildren<T>(){return comps.OfType<T>().Concat(transform.kids.SelectMany(k=>k.gameObject.GetComponentsInChildren<T>())).ToArray();}
	public static GameObject Find(string name){return Engine.objs.Find(g=>g.name==name);}
	public static GameObject FindWithTag(string tag){return Engine.objs.Find(g=>g.tag==tag);}
	public static GameObject FindGameObjectWithTag(string tag){return FindWithTag(tag);}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform{get{return gameObject.transform;}}
	public override string name{get{return gameObject.name;}set{gameObject.name=value;}}
	public Renderer renderer{get{return gameObject.GetComponent<Renderer>();}}
	public AudioSource audio{get{return gameObject.GetComponent<AudioSource>();}}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
	public List<Transform> kids=new List<Transform>();
	Transform up;
	public Transform parent{get{return up;}set{up?.kids.Remove(this);up=value;up?.kids.Add(this);}}
	/// <summary>
	/// Adds along world axes with rotation ignored; Unity's Translate(x,y,z) moves along the
	/// object's own axes.
	/// </summary>
	public void Translate(float x,float y,float z){position+=new Vector3(x,y,z);}
}

public class MonoBehaviour : Component {
	internal int state;
	internal IEnumerator co;
	public void Invoke(string method,float time){Engine.Later(time,()=>Engine.Call(this,method),(this,method));}
	public void CancelInvoke(string method){Engine.timers.RemoveAll(t=>Equals(t.key,(this,method)));}
	public static void print(object message){WriteLine(message);}
}

public class Renderer : Component {public bool enabled=true;public Material material;}
public class Collider : Component {}
public class Rigidbody : Component {public Vector3 force;public void AddForce(Vector3 f){force+=f;}}
public class AudioSource : Component {public void Play(){WriteLine("sound "+name);}}
public class Camera : Component {
	/// <summary>
	/// With no object tagged MainCamera this throws, where Unity returns null.
	/// </summary>
	public static Camera main{get{return GameObject.FindWithTag("MainCamera").GetComponent<Camera>();}}
	public Ray ScreenPointToRay(Vector3 p){return new Ray{origin=transform.position+new Vector3(p.x,p.y,0),direction=new Vector3(0,0,1)};}
}
public class Material : Object {}
public class Collision {public GameObject gameObject;}
public struct Quaternion {}
public struct Ray {public Vector3 origin,direction;}
public struct RaycastHit {public Collider collider;}
public record struct Vector3(float x,float y,float z) {
	public static Vector3 operator+(Vector3 a,Vector3 b){return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);}
	public static Vector3 operator-(Vector3 a,Vector3 b){return a+b*-1;}
	public static Vector3 operator*(Vector3 a,float f){return new Vector3(a.x*f,a.y*f,a.z*f);}
}

public static class Physics {
	// A collider is a unit box around its object; the ray runs along +z.
	public static bool Raycast(Ray ray,out RaycastHit hit,float distance){
		hit=new RaycastHit();
		foreach(var c in Engine.objs.SelectMany(g=>g.comps).OfType<Collider>())
		{
			var d=c.transform.position-ray.origin;
			if(Math.Abs(d.x)<=.5f&&Math.Abs(d.y)<=.5f&&d.z>=-.5f&&d.z-.5f<=distance)
			{
				distance=d.z-.5f;
				hit.collider=c;
			}
		}
		return hit.collider!=null;
	}
}

public enum KeyCode {Mouse0,Escape}
public enum RuntimePlatform {LinuxPlayer,Android,IPhonePlayer}

public static class Input {
	public static Vector3 mousePosition;
	public static HashSet<KeyCode> down=new HashSet<KeyCode>();
	public static bool GetKeyDown(KeyCode key){return down.Contains(key);}
	/// <summary>
	/// True only in the frame of the press, since Frame clears down, while Unity's GetKey stays
	/// true as long as the key is held.
	/// </summary>
	public static bool GetKey(KeyCode key){return GetKeyDown(key);}
}
public static class Time {
	public static float timeScale=1;
	public static float timeSinceLevelLoad{get{return (float)Engine.time;}}
}
public static class Application {
	public static RuntimePlatform platform;
	public static string loadedLevelName;
	public static bool quit;
	public static void LoadLevel(int index){Engine.next=index;}
	public static void LoadLevel(string name){LoadLevel(Array.FindIndex(Engine.scenes,s=>s.name==name));}
	public static void OpenURL(string url){WriteLine("open "+url);}
	public static void Quit(){WriteLine("quit");quit=true;}
}
public static class Debug {public static void Log(object message){WriteLine(message);}}
public static class Random {
	static System.Random r=new System.Random();
	public static int Range(int min,int max){return r.Next(min,max);}
}
// With no network here, a request completes at once with nothing read.
public class WWW {public WWW(string url){WriteLine("request "+url);}}

public static class Engine {
	public static (string name,Action build)[] scenes;
	public static List<GameObject> objs=new List<GameObject>();
	public static List<(decimal due,Action act,object key)> timers=new();
	public static decimal time;
	public static int next=-1;

	public static void Load(int index){
		objs.Clear();
		timers.Clear();
		time=0;
		next=-1;
		scenes[index].build();
		WriteLine("loaded "+(Application.loadedLevelName=scenes[index].name));
	}
	// Takes an object and its children out of the scene, as a template for Instantiate.
	public static GameObject Prefab(GameObject g){
		foreach(var t in g.GetComponentsInChildren<Transform>())
			objs.Remove(t.gameObject);
		return g;
	}
	public static void Later(float seconds,Action act,object key=null){timers.Add((time+(decimal)seconds,act,key));}
	public static object Call(Component c,string method,params object[] args){
		var m=c.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
		return m?.Invoke(c,m.GetParameters().Length>0?args:null);
	}
	public static void Frame(){
		var all=objs.SelectMany(g=>g.comps).OfType<MonoBehaviour>().ToList();
		foreach(var m in all.Where(m=>m.state==0))
		{
			m.state=1;
			Call(m,"Awake");
		}
		foreach(var m in all)
		{
			// A coroutine moves one step each frame whatever it yields, so a WaitForSeconds does
			// not hold it as Unity would.
			if(m.co!=null&&!m.co.MoveNext())
				m.co=null;
			if(m.state!=1)
				continue;
			m.state=2;
			if(Call(m,"Start") is IEnumerator e&&e.MoveNext())
				m.co=e;
		}
		foreach(var m in all)
			Call(m,"Update");
		time+=.02m*(decimal)Time.timeScale;
		foreach(var t in timers.Where(t=>t.due<=time).ToList())
		{
			timers.Remove(t);
			t.act();
		}
		Input.down.Clear();
		if(next>=0)
			Load(next);
	}
}

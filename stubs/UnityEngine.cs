// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), which can't be had here:
// only the members that the game's scripts call, with the engine behaviour they rest on. No scenes,
// rendering or physics: the host code builds each level, sets Input.touches and plays the frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using ChartboostSDK;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x,float y)
		{
			this.x=x;
			this.y=y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static float Distance(Vector3 a,Vector3 b)
		{
			return MathF.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Mathf
	{
		public static float Lerp(float a,float b,float t)
		{
			return a+(b-a)*Math.Clamp(t,0f,1f);
		}

		public static int Min(int a,int b)
		{
			return Math.Min(a,b);
		}
	}

	/// <summary>
	/// The host code sets touches in place of a touch screen.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches=new Touch[0];
	}

	public static class Time
	{
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale=1;
	}

	/// <summary>
	/// Kept in memory only, so Save has nothing to write.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string,int> ints=new Dictionary<string,int>();

		public static int GetInt(string key,int defaultValue=0)
		{
			return ints.TryGetValue(key,out int value) ? value : defaultValue;
		}

		public static void SetInt(string key,int value)
		{
			ints[key]=value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		/// <summary>
		/// Level time starts again from 0, and every object not given to DontDestroyOnLoad is dropped.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel=index;
			Time.timeSinceLevelLoad=0;
			Engine.objects.RemoveAll(o => !o.keep);
			Engine.components.RemoveAll(c => !c.gameObject.keep);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep=true;
		}
	}

	/// <summary>
	/// Only position and angles: Rotate adds to the angles, which is a turn about the world axes while
	/// the object only ever turns about one of them, as the showroom cars do.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate(float x,float y,float z,Space relativeTo)
		{
			eulerAngles=new Vector3(Wrap(eulerAngles.x+x),Wrap(eulerAngles.y+y),Wrap(eulerAngles.z+z));
		}

		static float Wrap(float angle)
		{
			return (angle%360+360)%360;
		}
	}

	public class GameObject : Object
	{
		public string tag="Untagged";
		public readonly Transform transform=new Transform();
		public bool activeSelf { get; private set; }=true;
		internal bool keep;
		readonly List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			Engine.objects.Add(this);
		}

		/// <summary>
		/// On an active object the new component gets Awake, then OnEnable, at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			Engine.components.Add(component);
			if(activeSelf)
			{
				component.Enable();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public void SetActive(bool value)
		{
			bool enabling=value && !activeSelf;
			activeSelf=value;
			if(enabling)
			{
				components.ForEach(c => c.Enable());
			}
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each component of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			bool taken=false;
			foreach(Component component in components.ToArray())
			{
				taken|=component.Call(methodName);
			}
			if(!taken)
			{
				Debug.Log("SendMessage "+methodName+" has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.activeSelf && o.name==name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.activeSelf && o.tag==tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool started;
		bool awoken;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void Enable()
		{
			if(!awoken)
			{
				awoken=true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		internal bool Call(string methodName)
		{
			MethodInfo method=GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,Type.EmptyTypes);
			method?.Invoke(this,BindingFlags.DoNotWrapExceptions,null,null,null);
			return method!=null;
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
	}

	/// <summary>
	/// The stand-in's own calls for the host code, in place of the engine's main loop.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects=new List<GameObject>();
		internal static readonly List<Component> components=new List<Component>();
		static readonly List<Action> nextFrame=new List<Action>();

		/// <summary>
		/// Plays one frame: level time moves on by seconds times Time.timeScale, what was left for this
		/// frame runs, then each component of an active object gets Start (the first time) and Update,
		/// in the order the components were added.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.timeSinceLevelLoad+=seconds*Time.timeScale;
			Action[] due=nextFrame.ToArray();
			nextFrame.Clear();
			Array.ForEach(due,action => action());
			foreach(Component component in components.ToArray())
			{
				if(component.gameObject.activeSelf && components.Contains(component))
				{
					if(!component.started)
					{
						component.started=true;
						component.Call("Start");
					}
					component.Call("Update");
				}
			}
		}

		/// <summary>
		/// Drops every object, kept ones too, and all that the engine and ad stand-ins hold, so that a
		/// test starts as the program does.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			nextFrame.Clear();
			Chartboost.cached.Clear();
			Advertisement.initialized=false;
			Advertisement.shown.Clear();
			PlayerPrefs.DeleteAll();
			Application.LoadLevel(0);
			Time.timeScale=1;
			Input.touches=new Touch[0];
		}

		internal static void Later(Action action)
		{
			nextFrame.Add(action);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}

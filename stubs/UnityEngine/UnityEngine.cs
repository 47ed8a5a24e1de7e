// Stand-in for the Unity engine, which cannot run here: the members that the scripts, the example
// and the tests call, doing the engine's work for real (scene objects, tags, components, the frame
// loop, Invoke, Animator flags, cameras). Nothing is drawn and no physics runs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			SceneManager.objects.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			SceneManager.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject FindWithTag (string tag)
		{
			return SceneManager.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}

		// Calls the method, public or not, on each script of the object.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		// Runs the method after that many seconds of scaled time.
		public void Invoke (string methodName, float time)
		{
			SceneManager.invokes.Add ((this, methodName, Time.time + time));
		}

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return System.MathF.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> flags = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			flags[name] = value;
		}

		public bool GetBool (string name)
		{
			return flags.GetValueOrDefault (name);
		}
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application
	{
		public static string loadedLevelName;
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour script, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();

		// Starts the level afresh: no objects, no pending Invoke, time 0, timeScale 1.
		public static void LoadScene (string sceneName)
		{
			objects.Clear ();
			invokes.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = sceneName;
		}

		// One frame of the given real seconds, in the engine's order: Awake, Start, Update, then
		// each Invoke whose time has come. An object made during the frame joins the next one.
		public static void RunFrame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.awake)) {
				script.awake = true;
				script.Call ("Awake");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && !s.started)) {
				script.started = true;
				script.Call ("Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && s.gameObject.activeSelf))
				script.Call ("Update");
			foreach (var invoke in invokes.Where (i => i.at <= Time.time).ToList ()) {
				invokes.Remove (invoke);
				invoke.script.Call (invoke.method);
			}
		}
	}
}

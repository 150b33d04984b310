// Stand-in for the Unity engine (UnityEngine), not Unity's code: the members that the game's scripts call,
// with the behaviour they rely on. Engine.cs runs the frames; Components.cs holds the other components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// True for any non-null reference, even after Destroy; Unity's operator gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null;

		/// <summary>
		/// Takes only a GameObject and only sets its destroyed flag, at once or after t through
		/// Engine.After; Unity's Destroy accepts any Object, components included.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0)
		{
			if (t > 0) Engine.After(obj, t, () => obj.destroyed = true);
			else obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool gone => destroyed || (transform.parent != null && transform.parent.gameObject.gone);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake();
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour script)
			{
				Engine.scripts.Add(script);
				Engine.Wake();
			}
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that matches no active object gives null here; Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time) => Engine.After(gameObject, time, () => Engine.Call(this, methodName));

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.flags).Invoke(this, null));

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt(Transform target)
		{
			var direction = target.position - position;
			if (direction.magnitude > 0) forward = direction.normalized;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 0 ? new Vector3(x / magnitude, y / magnitude, z / magnitude) : this;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta) return target;
			return new Vector3(current.x + d.x / m * maxDistanceDelta, current.y + d.y / m * maxDistanceDelta, current.z + d.z / m * maxDistanceDelta);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class HideInInspector : Attribute { }

	// Kept in a plain key=value file (PLAYERPREFS_FILE, or playerprefs.txt in the working folder), written on each change.
	public static class PlayerPrefs
	{
		public static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static SortedDictionary<string, int> prefs;

		static SortedDictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new SortedDictionary<string, int>();
					if (File.Exists(path))
						foreach (var line in File.ReadAllLines(path).Select(l => l.Split('=')))
							prefs[line[0]] = int.Parse(line[1]);
				}
				return prefs;
			}
		}

		public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.Load(name);

		public static void LoadLevel(int index) => Engine.Load(Engine.scenes[index].Key);

		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);

		public static void Quit()
		{
			Console.WriteLine("application quits");
			Engine.quit = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}

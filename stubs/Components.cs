// Stand-in for Unity's components (audio, animation, physics, rendering, UI, navigation), not Unity's code:
// each keeps the state that the game's scripts set, for the example and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play() => Console.WriteLine("sound: " + gameObject.name);
	}

	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Canvas : Behaviour { }

	public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.AI
{
	// Moves its object straight toward destination at its speed: no navigation mesh.
	public class NavMeshAgent : MonoBehaviour
	{
		public Vector3 destination;
		public float speed = 3.5f;

		void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
	}
}

// The program that plays Unity's part: it builds the scenes (Scenes.cs), runs the frames and passes the
// player's typed commands on to the game, one a line on standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Makes the invariant culture the default, so the parses and ToString calls made without a
		// culture, as in Format, read and write numbers the same way on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// Register must run first, because the first entry of the build list (main_menu) is the
		// scene opened at start.
		Engine.Open(Engine.scenes[0].Key);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run(string line)
	{
		// RemoveEmptyEntries drops repeated spaces; a blank line gives no words, so FirstOrDefault
		// is null and the line is ignored without an error.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null:
				return;
			// Exactly one number is accepted, read with a dot: "wait 1.5" waits 1.5 s, while
			// "wait" or "wait x" fails this guard and ends at the usage error below.
			case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Engine.Wait(seconds);
				Console.WriteLine("waited " + words[1] + " s");
				return;
			case "click" when words.Length == 3 || words.Length == 4:
				Click(words);
				return;
			case "trigger" when words.Length == 3:
				Touch(words, "enters", "OnTriggerEnter", other => other.GetComponent<Collider>());
				return;
			case "collide" when words.Length == 3:
				// Any object can be hit, since the Collision is made here from OTHER; only trigger
				// needs OTHER to carry a Collider.
				Touch(words, "hits", "OnCollisionEnter", other => new Collision { gameObject = other });
				return;
			case "show" when words.Length == 1:
				Show();
				return;
		}
		Console.WriteLine("error: unknown command: " + line + " (wait S, click SCRIPT METHOD [N], trigger OBJECT OTHER, collide OBJECT OTHER, show)");
	}

	// A button press: the public method of the live script of that class, with N when given.
	static void Click(string[] words)
	{
		// Takes the first script whose class has that name and whose object is active and not
		// destroyed; copies on inactive objects are skipped.
		var script = Engine.scripts.Find(s => s.GetType().Name == words[1] && s.gameObject.activeInHierarchy);
		var method = script?.GetType().GetMethod(words[2]);
		// Extra words become int arguments, and an unparsable one becomes null: "click
		// level_selection level 3" gives [3], while "click level_selection level x" is refused
		// below.
		var args = words.Skip(3).Select(w => int.TryParse(w, out int n) ? (object)n : null).ToArray();
		// The method is looked up before this check, and the lookup gives null when no script was
		// found; the method must also take exactly as many parameters as were given.
		if (script == null)
			Console.WriteLine("error: no live script " + words[1]);
		else if (method == null || method.GetParameters().Length != args.Length || args.Contains(null))
			Console.WriteLine("error: " + words[1] + " has no button " + string.Join(" ", words.Skip(2)));
		else
		{
			Console.WriteLine("click " + string.Join(" ", words.Skip(1)));
			Engine.Step(0.02f, () => Engine.Call(script, words[2], args));
		}
	}

	// Physics: OBJECT's scripts get the message about OTHER.
	static void Touch(string[] words, string verb, string message, Func<GameObject, object> about)
	{
		// Find only sees active objects, so an inactive or destroyed name counts as missing.
		var obj = GameObject.Find(words[1]);
		var other = GameObject.Find(words[2]);
		var value = other == null ? null : about(other);
		if (obj == null || other == null)
			Console.WriteLine("error: no live object " + (obj == null ? words[1] : words[2]));
		else if (value == null)
			Console.WriteLine("error: " + words[2] + " has no collider");
		else
		{
			Console.WriteLine(words[1] + " " + verb + " " + words[2]);
			Engine.Step(0.02f, () => obj.SendMessage(message, value));
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene + ", timeScale " + Time.timeScale);
		foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
		{
			int depth = 1;
			// Depth is 1 for a root and one more for each ancestor, so a child of a root gets four
			// spaces of indent.
			for (var parent = obj.transform.parent; parent != null; parent = parent.parent) depth++;
			var forward = obj.transform.forward;
			// The tag is left out when it is Untagged, and the facing is left out while forward
			// still points along +z, as it does before any LookAt.
			Console.WriteLine(new string(' ', 2 * depth) + obj.name + (obj.tag == "Untagged" ? "" : " [" + obj.tag + "]")
				+ " at " + Format(obj.transform.position) + (forward.z == 1 ? "" : " facing " + Format(forward))
				+ string.Concat(obj.components.Select(c => ", " + State(c))));
		}
		Console.WriteLine("prefs: " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : ""));
	}

	static string Format(Vector3 v) => "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ", " + v.z.ToString("0.##") + ")";

	/// <summary>
	/// Order matters: AudioSource and Animator are Behaviours too, so they must come before the
	/// Behaviour case, which prints the enabled state of the rest, such as Canvas.
	/// </summary>
	static string State(Component component) => component switch
	{
		Text text => "Text \"" + text.text + "\"",
		Image image => "Image fill " + image.fillAmount.ToString("0.###"),
		Button button => button.interactable ? "Button" : "Button (not interactable)",
		Rigidbody body => body.isKinematic ? "Rigidbody (kinematic)" : "Rigidbody",
		AudioSource audio => "AudioSource volume " + audio.volume,
		Animator animator => "Animator" + string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value)),
		Behaviour behaviour => component.GetType().Name + (behaviour.enabled ? "" : " (disabled)"),
		_ => component.GetType().Name,
	};
}

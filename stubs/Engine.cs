// Stand-in for Unity's player loop, not Unity's code: the scene list and loading, Awake/Start/Update,
// Invoke and coroutines on scaled game time, and script exceptions printed while the frame goes on.
// The example and the tests add the scenes (scenes), open the first (Open) and run frames (Step, Wait).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public static string scene;
		public static bool quit;
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Timer
		{
			public GameObject owner;
			public double at;
			public long frame;
			public Action run;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static List<Action> nextFrame = new List<Action>();
		static string pending;
		static bool building;
		static long frame;
		static double now;

		// Starts afresh with the named scene, as a new run of the game does.
		public static void Open(string name)
		{
			quit = false;
			nextFrame.Clear();
			Build(name);
		}

		internal static void Load(string name) => pending = name;

		static void Build(string name)
		{
			var entry = scenes.Find(s => s.Key == name);
			if (entry.Value == null)
			{
				Console.WriteLine("error: scene " + name + " is not in the build list");
				return;
			}
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			scripts.Clear();
			timers.Clear();
			scene = name;
			building = true;
			entry.Value();
			building = false;
			Console.WriteLine("scene " + name + " loaded");
			Wake();
		}

		// One frame of the given real seconds: input (a click or a physics contact), Start, Update,
		// the Invokes and coroutines that are due, then a requested scene load.
		public static void Step(float seconds, Action input = null)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var later = nextFrame;
			nextFrame = new List<Action>();
			later.ForEach(Run);
			if (input != null) Run(input);
			var live = scripts.FindAll(Live);
			foreach (var script in live)
			{
				if (!script.started && Live(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (var script in live) if (Live(script)) Call(script, "Update");
			foreach (var timer in timers.FindAll(t => t.at <= now + 1e-4 && t.frame < frame))
				if (timers.Remove(timer) && !timer.owner.gone) Run(timer.run);
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Build(name);
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 50); i > 0 && !quit; i--) Step(0.02f);
		}

		static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

		internal static void Wake()
		{
			if (building) return;
			foreach (var script in scripts.ToArray())
			{
				if (!script.awake && script.gameObject.activeInHierarchy)
				{
					script.awake = true;
					Call(script, "Awake");
				}
			}
		}

		internal static void After(GameObject owner, double seconds, Action run) =>
			timers.Add(new Timer { owner = owner, at = now + seconds, frame = frame, run = run });

		internal static void Later(Action run) => nextFrame.Add(run);

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			// Any yield but WaitForSeconds resumes on the next frame, so a yielded coroutine or
			// WaitForEndOfFrame is not waited on as Unity does.
			if (routine.MoveNext()) After(owner.gameObject, routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
		}

		public static void Call(object target, string methodName, params object[] args)
		{
			var method = target.GetType().GetMethod(methodName, flags);
			if (method != null) Run(() => method.Invoke(target, args));
		}

		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine("error: " + e.GetType().Name + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ": " + e.Message);
			}
		}
	}
}

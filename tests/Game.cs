using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, from cleared PlayerPrefs, in the scenes that the example builds,
// and plays it with the example's commands.
public abstract class Game
{
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		// Console output is captured for the asserts. Tests run one at a time because Engine,
		// PlayerPrefs and Console are shared statics.
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Restart();
	}

	// A new run of the program: the statics are those of a fresh process, the prefs file stays.
	protected static void Restart()
	{
		// These statics outlive scene loads, so they are reset here as a new process would start
		// them.
		main_UI.is_music = false;
		main_UI.isFromNext = false;
		Engine.Open("main_menu");
	}

	// From the menu into the driving level, its cut scene playing.
	protected static void DriveOff() => Do("wait 3.1", "click main_UI play", "wait 1", "click gun_selection got_to_next", "wait 4.1");

	protected static int TotalCash => PlayerPrefs.GetInt("TotalCash");

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command);
	}

	/// <summary>
	/// Returns the first object with that name. A missing name gives null, so Live, Text and Get
	/// then throw.
	/// </summary>
	protected static GameObject Obj(string name) => Engine.objects.Find(o => o.name == name);

	protected static bool Live(string name) => Obj(name).activeInHierarchy;

	protected static string Text(string name) => Obj(name).GetComponent<Text>().text;

	protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
}

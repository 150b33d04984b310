// The scenes of the build list, in order, built in code as the Unity editor would have set them up.
using System;
using System.Collections.Generic;
using System.Linq;
using n_level_handeling;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first keeps the list at three entries if Register runs again; the order is the
		// build index that Application.LoadLevel(int) reads, so main_menu is 0.
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, Action>("main_menu", MainMenu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("game_play", GamePlay));
		Engine.scenes.Add(new KeyValuePair<string, Action>("level_end", LevelEnd));
	}

	/// <summary>
	/// Parent, position and tag are set before SetActive, which comes last; an object made with
	/// active false stays hidden until a script activates it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 at = default)
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.parent = parent?.transform;
		obj.transform.position = at;
		obj.SetActive(active);
		return obj;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 at = default) where T : Component, new() =>
		Obj(name, parent, active, tag, at).AddComponent<T>();

	/// <summary>
	/// Each point becomes an active child named waypoint under parent, and the transforms come back
	/// in the order given.
	/// </summary>
	static Transform[] Path(GameObject parent, params Vector3[] points) =>
		points.Select(point => Obj("waypoint", parent, at: point).transform).ToArray();

	static void MainMenu()
	{
		Add<AudioSource>("bg_music");
		var ui = Add<main_UI>("main_UI");
		var menu = ui.gameObject;
		ui.click = Add<AudioSource>("click", menu);
		ui.loading_panel = Obj("loading_panel", menu);
		ui.main_menu_panel = Obj("main_menu_panel", menu);
		ui.exit_panel = Obj("exit_panel", menu, false);
		ui.sound_on = Obj("sound_on", menu);
		ui.soundOff = Obj("soundOff", menu);
		var cars = ui.car_selection_pannel = Obj("car_selection_pannel", menu);
		// One Text object is shared by the car selection, gun_selection's total_cash and
		// AdManager's cash_text, so all of them show the same cash.
		var cash = ui.vehicle_sel_cash = Add<Text>("cash", cars).gameObject;
		var gun = Add<gun_selection>("gun_selection", cars);
		var shop = gun.gameObject;
		gun.guns = new[] { Obj("taxi1", shop), Obj("taxi2", shop), Obj("taxi3", shop) };
		gun.back_btn = Add<Button>("back_btn", shop).gameObject;
		gun.next_btn = Add<Button>("next_btn", shop).gameObject;
		gun.select = Obj("select", shop);
		gun.buyBtn = Obj("buyBtn", shop);
		gun.cashBar = Obj("cashBar", shop);
		gun.cashBarText = Add<Text>("cashBarText", gun.cashBar).gameObject;
		gun.not_enough_cash = Obj("not_enough_cash", shop);
		// The shop reuses the menu's loading panel and click sound rather than having its own.
		gun.loading = ui.loading_panel;
		gun.total_cash = cash;
		gun.click = ui.click;
		Add<AdManager>("AdManager", cars).cash_text = cash;
		Add<Canvas>("GunSelection").enabled = false;
		var levels = Add<level_selection>("GameObject");
		// Five buttons, level_btn1 to level_btn5, are made under the level selection object.
		levels.level_btn = Enumerable.Range(1, 5).Select(i => Add<Button>("level_btn" + i, levels.gameObject).gameObject).ToArray();
		levels.loading = Obj("loading", levels.gameObject, false);
	}

	static void GamePlay()
	{
		Add<AudioSource>("bg_music2");
		var game = Add<level_handeling>("level_handeling");
		var cut = game.cut_scene = Obj("cut_scene");
		// Three hidden start vehicles, each with a Collider, sit under the cut scene beside an
		// active cut_scene_end object.
		game.start_vehicle = Enumerable.Range(1, 3).Select(i => Add<Collider>("start_vehicle" + i, cut, false).gameObject).ToArray();
		Add<Collider>("cut_scene_end", cut).gameObject.AddComponent<cut_scene_end>();
		// The playable taxi is one object tagged Player that carries a Rigidbody, a Collider and
		// the Player script; Player's vehicle points back at that same object.
		var taxi = Obj("taxi", tag: "Player");
		taxi.AddComponent<Rigidbody>();
		taxi.AddComponent<Collider>();
		var player = taxi.AddComponent<Player>();
		player.vehicle = taxi;
		player.door_sound = Add<AudioSource>("door_sound", taxi);
		game.vehicle = new GameObject[3];
		// Both scripts hold the same array, so the maps filled in by the loop below are seen by
		// each.
		game.kgf_map = player.kgf_map = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three hidden bodies, taxi_body1 to taxi_body3, sit under the taxi, each with its own
			// map and arrow; index i holds body i + 1.
			var body = game.vehicle[i] = Obj("taxi_body" + (i + 1), taxi, false);
			game.kgf_map[i] = Add<KGFMapSystem>("kgf_map" + (i + 1), body).gameObject;
			Add<arrow_script>("arrow" + (i + 1), body);
		}
		Add<Canvas>("RCCCanvas").enabled = false;
		Add<Camera>("Main Camera", tag: "MainCamera");
		Add<Image>("t_feul");
		Add<Image>("t_food");
		// Several fields point at the same objects, so level_handeling and Player act on one panel
		// or one Text.
		game.main_menu_cash = player.cash_text = Add<Text>("cash").gameObject;
		game.feul_panel = player.feul_panel = Obj("feul_panel", active: false);
		game.food_panel = player.food_panel = Obj("food_panel", active: false);
		game.food_panel_cash = player.food_pannel_cash = Add<Text>("food_panel_cash", game.food_panel).gameObject;
		game.feul_finish_panel = Obj("feul_finish_panel", active: false);
		game.food_finish_panel = Obj("food_finish_panel", active: false);
		game.feul_less_coin = Obj("feul_less_coin", active: false);
		game.food_less_coin = Obj("food_less_coin", active: false);
		player.rate_us_panel = Obj("rate_us_panel", active: false);
		player.cash_panel = Obj("cash_panel", active: false);
		player.cash_panel_text = Add<Text>("cash_panel_text", player.cash_panel).gameObject;
		// The fuel point is at z = 30 and the food point at z = -30, each tagged with its own
		// name.
		game.feul_point = player.feul_point = Add<Collider>("feul_point", tag: "feul_point", at: new Vector3(0, 0, 30)).gameObject;
		game.food_point = player.food_point = Add<Collider>("food_point", tag: "food_point", at: new Vector3(0, 0, -30)).gameObject;
		var traffic = game.traffic = Obj("traffic", active: false);
		for (int i = 1; i <= 2; i++)
		{
			// For i = 1, car1 starts at (-50, 0, 0) and follows (-50, 0, 0), (-50, 0, 7), (-43, 0,
			// 7); walker1 starts at (50, 0, 0) and goes to z = 20 and back. All traffic stays
			// inactive until its parent is shown.
			var car = Add<pathFollower>("car" + i, traffic, at: new Vector3(-50 * i, 0, 0));
			car.path = Path(traffic, new Vector3(-50 * i, 0, 0), new Vector3(-50 * i, 0, 7), new Vector3(7 - 50 * i, 0, 7));
			car.gameObject.AddComponent<NavMeshAgent>();
			var walker = Add<pathFollower2>("walker" + i, traffic, at: new Vector3(50 * i, 0, 0));
			walker.path = Path(traffic, new Vector3(50 * i, 0, 20), new Vector3(50 * i, 0, 0));
			walker.gameObject.AddComponent<Animator>();
		}
		Levels(player);
	}

	// Player's lN_ fields: level N's pick and drop points, the taxis that stop there and their passengers.
	static void Levels(Player player)
	{
		player.level = new GameObject[10];
		for (int n = 1; n <= 10; n++)
		{
			var level = player.level[n - 1] = Obj("level" + n, active: false);
			// Takes the public Player fields named l{n}_...; the underscore keeps l1_ from also
			// matching l10_.
			foreach (var field in typeof(Player).GetFields().Where(f => f.Name.StartsWith("l" + n + "_")))
			{
				// Strips the l, the digits of n and the underscore. For l3_drop_point2, part is
				// drop_point2, kind is drop_point, k is 2 and number is "2", and x is 320, giving
				// the tag drop_point2 at (320, 0, -50).
				string part = field.Name.Substring(n.ToString().Length + 2);
				string kind = part.TrimEnd('1', '2', '3', '4');
				// A field without a trailing 1 to 4 gets k = 1, and its tag has no number, as in
				// pick_point.
				int k = kind == part ? 1 : part[part.Length - 1] - '0';
				string number = k > 1 ? k.ToString() : "";
				// Each level gets its own hundred on x and each k its own ten (k is at most 4), so
				// points of different levels or of different k never share an x.
				int x = 100 * n + 10 * k;
				var pick = new Vector3(x, 0, 50);
				var drop = new Vector3(x, 0, -50);
				// Only the pick point with k = 1 starts active; the other points and the taxis
				// start hidden. A char_sit passenger stands 2 units past its pick point and walks
				// to it; any other kind becomes a passenger at the drop point who walks 3 units
				// on.
				field.SetValue(player, kind switch
				{
					"pickpoint" => Add<Collider>(field.Name, level, k == 1, "pick_point" + number, pick).gameObject,
					"drop_point" => Add<Collider>(field.Name, level, false, "drop_point" + number, drop).gameObject,
					"pick_taxi" => Add<Animator>(field.Name, level, false, at: pick).gameObject,
					"drop_taxi" => Add<Animator>(field.Name, level, false, at: drop).gameObject,
					"char_sit" => Passenger(field.Name, level, true, new Vector3(x + 2, 0, 50), pick),
					_ => Passenger(field.Name, level, false, drop, new Vector3(x + 3, 0, -50)),
				});
			}
		}
	}

	// A waiting passenger stands with its walk off until the taxi stops; one who gets out is hidden until then.
	static GameObject Passenger(string name, GameObject level, bool waiting, Vector3 at, Vector3 to)
	{
		// The passenger is visible only while waiting, and its path is a single waypoint at to.
		var passenger = Add<Animator>(name, level, waiting, at: at).gameObject;
		var walk = passenger.AddComponent<char_walk>();
		walk.char_ = passenger;
		walk.path = Path(level, to);
		walk.enabled = !waiting;
		return passenger;
	}

	static void LevelEnd()
	{
		Add<AudioSource>("bg_music");
		var end = Add<level_end>("level_end");
		// Both result panels start hidden until the level_end script shows one.
		end.level_complete = Obj("level_complete", end.gameObject, false);
		end.level_fail = Obj("level_fail", end.gameObject, false);
		end.click = Add<AudioSource>("click", end.gameObject);
	}
}

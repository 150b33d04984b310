/*
 * Plays the driving level through the example's commands and checks what the game's scripts leave
 * behind: which objects are live, meter fill amounts, time scale, saved cash and printed output.
 * Each test gets a fresh run from Game, so most begin with Arrive, which drives off from the menu
 * and fires the cut scene's end trigger to hand over a playable taxi. Finish takes every passenger
 * of a level through its pick and drop points, waiting long enough for each animation step.
 * Engine.Step adds seconds times timeScale to game time, so while a panel pauses the game its
 * timers barely advance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using n_level_handeling;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : Game
{
	/// <summary>
	/// Expected earnings per level, indexed by level − 1: level 1 pays 100 and level 10 pays 1300,
	/// as the passenger test checks after each drop-off.
	/// </summary>
	static readonly int[] fares = { 100, 150, 230, 320, 400, 500, 700, 850, 1000, 1300 };

	static void Arrive()
	{
		// DriveOff never clicks next_gun, so the default taxi runs the cut scene as
		// start_vehicle1. Triggering cut_scene_end with it sets level_handeling.is_reached.
		DriveOff();
		Do("trigger cut_scene_end start_vehicle1");
	}

	/// <summary>
	/// Passengers per level: 1 for levels 1–2, 2 for 3–5, 3 for 6–8 and 4 for 9–10; e.g. level 7
	/// falls past 5 and at or below 8, giving 3.
	/// </summary>
	static int Passengers(int level) => level <= 2 ? 1 : level <= 5 ? 2 : level <= 8 ? 3 : 4;

	/// <summary>
	/// Levels 1 and 2 have a single unnumbered point such as l2_pickpoint; later levels number them
	/// per passenger, e.g. level 3, passenger 2 gives l3_drop_point2.
	/// </summary>
	static string Point(string kind, int level, int passenger) => "l" + level + "_" + kind + (level <= 2 ? "" : passenger.ToString());

	// Picks up and drops off every passenger of the level, each next point appearing in turn.
	static void Finish(int level)
	{
		int count = Passengers(level);
		for (int k = 1; k <= count; k++)
		{
			// 6.1 seconds cover the boarding sequence, which the passenger test times as 2 + 1.1 +
			// 3 seconds, before the next point shows.
			Do("trigger taxi " + Point("pickpoint", level, k), "wait 6.1");
			// After the last pick-up the first drop point comes next, not another pick point.
			Assert.True(Live(k < count ? Point("pickpoint", level, k + 1) : Point("drop_point", level, 1)));
		}
		for (int k = 1; k <= count; k++)
		{
			// The drop taxi and walking passenger appear within 2.1 seconds; the test then waits 9
			// seconds after the first drop and 7 after each later one before the next drop point
			// shows.
			Do("trigger taxi " + Point("drop_point", level, k), "wait 2.1");
			Assert.True(Live(Point("char_drop", level, k)));
			Do(k == 1 ? "wait 9" : "wait 7");
			if (k < count) Assert.True(Live(Point("drop_point", level, k + 1)));
		}
	}

	// The warning for too little cash shows, not the other one, and goes 2 seconds later.
	static void Warns(string shown, string other)
	{
		Assert.True(Live(shown));
		Assert.False(Live(other));
		// Two seconds of unpaused game time pass before the warning hides.
		Do("wait 2");
		Assert.False(Live(shown));
	}

	[Fact]
	public void The_chosen_taxi_drives_the_cut_scene_and_its_end_starts_level_1()
	{
		// next_gun selects the second taxi and sound_on_func mutes the music, so the level opens
		// with start_vehicle2 in the cut scene and bg_music2 silent, while traffic and level1 wait
		// for the cut scene's end.
		Do("wait 3.1", "click main_UI sound_on_func", "click main_UI play", "click gun_selection next_gun", "wait 1", "click gun_selection got_to_next", "wait 4.1");
		Assert.Equal("game_play", Engine.scene);
		Assert.Equal(0f, Get<AudioSource>("bg_music2").volume);
		Assert.True(Live("start_vehicle2"));
		Assert.False(Live("start_vehicle1"));
		Assert.False(Live("traffic"));
		Assert.False(Live("level1"));

		// The end trigger for the chosen taxi swaps in taxi_body2, enables the driving canvas,
		// starts traffic, removes the cut scene and shows the first pick point.
		Do("trigger cut_scene_end start_vehicle2");
		Assert.True(Live("taxi_body2"));
		Assert.False(Live("taxi_body1"));
		Assert.True(Get<Canvas>("RCCCanvas").enabled);
		Assert.True(Live("traffic"));
		Assert.False(Live("cut_scene"));
		Assert.True(Live("l1_pickpoint"));
	}

	[Fact]
	public void Meters_drain_with_game_time_and_an_empty_one_stops_the_game()
	{
		Arrive();
		// Both meters lose one unit per game second: 360 − 300 = 60 of a 360 tank, and 480 − 300 =
		// 180 of 480 food.
		Do("wait 300");
		Assert.Equal(60f / 360, Get<Image>("t_feul").fillAmount, 2);
		Assert.Equal(180f / 480, Get<Image>("t_food").fillAmount, 2);
		Assert.Equal(1f, Time.timeScale);
		// Refuelling fills the tank, so within the next 181 seconds only food, with 180 left, can
		// run out.
		Do("trigger taxi feul_point", "click level_handeling feul_yes");
		// Cleared so the banner check sees only what the empty meter prints.
		output.GetStringBuilder().Clear();
		Do("wait 181");
		Assert.True(Live("food_finish_panel"));
		Assert.False(Live("feul_finish_panel"));
		// An empty meter pauses at 0.00001, lower than the 0.0001 the station panels use.
		Assert.Equal(0.00001f, Time.timeScale);
		Assert.False(Get<KGFMapSystem>("kgf_map1").enabled);
		Assert.Contains("AdMob: banner shown", output.ToString());
	}

	[Fact]
	public void Fuel_station_refills_for_200_or_not_pauses_meanwhile_and_comes_back_10_seconds_later()
	{
		Arrive();
		// The station pauses at 0.0001 and hides its own point. feul_no resumes without charging,
		// and the point returns only after 10 seconds: still absent at 9.9, back at 10.1.
		Do("wait 60", "trigger taxi feul_point");
		Assert.True(Live("feul_panel"));
		Assert.False(Live("feul_point"));
		Assert.Equal(0.0001f, Time.timeScale);
		Do("click level_handeling feul_no");
		Assert.False(Live("feul_panel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<KGFMapSystem>("kgf_map1").enabled);
		// The 300 start cash from the first menu run, untouched by feul_no.
		Assert.Equal(300, TotalCash);
		Do("wait 9.9");
		Assert.False(Live("feul_point"));
		// feul_yes takes the 200 price, 300 → 100, and refills the tank.
		Do("wait 0.2", "trigger taxi feul_point", "click level_handeling feul_yes");
		Assert.True(Get<Image>("t_feul").fillAmount > 0.999f);
		Assert.Equal(100, TotalCash);
		Assert.Equal("100", Text("cash"));
		Assert.Equal(1f, Time.timeScale);

		// With 100 left the next refill is refused, cash stays 100 and only the fuel warning
		// shows.
		Do("wait 10.1", "trigger taxi feul_point", "click level_handeling feul_yes");
		Assert.Equal(100, TotalCash);
		Warns("feul_less_coin", "food_less_coin");
	}

	[Fact]
	public void Food_stop_sells_time_for_its_price_never_past_full()
	{
		// StartCash 1 keeps the menu from setting the 300 start cash, so the 2000 set here stays.
		PlayerPrefs.SetInt("StartCash", 1);
		PlayerPrefs.SetInt("TotalCash", 2000);
		Arrive();
		Do("trigger taxi food_point");
		Assert.True(Live("food_panel"));
		Assert.False(Live("food_point"));
		Assert.Equal(0.0001f, Time.timeScale);
		Do("click level_handeling food_back");
		Assert.False(Live("food_panel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2000, TotalCash);
		Do("wait 10.1");
		Assert.True(Live("food_point"));

		// From 100 food, choice 0 adds 120 for 200, choice 1 adds 240 for 300 and choice 2 adds
		// 350 for 400. Choice 3 reaches 480, the full meter, for 500.
		foreach (var (choice, food, price) in new[] { (0, 220f, 200), (1, 340f, 300), (2, 450f, 400), (3, 480f, 500) })
		{
			level_handeling.i_food = 100;
			int cash = TotalCash;
			Do("click level_handeling food_buy " + choice);
			Assert.Equal(food, level_handeling.i_food, 0);
			Assert.Equal(cash - price, TotalCash);
			Assert.Equal((cash - price).ToString(), Text("food_panel_cash"));
		}
		// 400 + 240 would pass the 480 cap, so food stops at 480.
		level_handeling.i_food = 400;
		Do("click level_handeling food_buy 1");
		Assert.Equal(480f, level_handeling.i_food, 0);

		// 150 is below the cheapest price of 200, so nothing is bought.
		PlayerPrefs.SetInt("TotalCash", 150);
		Do("click level_handeling food_buy 0");
		Assert.Equal(150, TotalCash);
		Warns("food_less_coin", "feul_less_coin");
	}

	[Fact]
	public void A_video_refills_the_empty_fuel_or_food_and_resumes()
	{
		Arrive();
		// 361 seconds empty the 360-unit tank first, while food still has 480 − 361 = 119.
		Do("wait 361");
		Assert.True(Live("feul_finish_panel"));
		Assert.Equal(0.00001f, Time.timeScale);
		Assert.False(Get<KGFMapSystem>("kgf_map1").enabled);
		// ShowAd 0 is the fuel video. Its result arrives on the next frame, hence the 0.02 wait,
		// and then fuel refills and play resumes.
		Do("click level_handeling ShowAd 0", "wait 0.02");
		Assert.False(Live("feul_finish_panel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<KGFMapSystem>("kgf_map1").enabled);
		Assert.True(Get<Image>("t_feul").fillAmount > 0.999f);

		// 121 more seconds take food from 119 to empty.
		Do("wait 121");
		Assert.True(Live("food_finish_panel"));
		Do("click level_handeling ShowAd 1", "wait 0.02");
		Assert.False(Live("food_finish_panel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(270f, level_handeling.i_food, 0);
		Assert.True(Get<Image>("t_food").fillAmount > 0.999f);
	}

	[Fact]
	public void Passengers_ride_from_pick_to_drop_points_for_the_fare_of_each_level()
	{
		// GoToRateUs 1 keeps the rate-us panel from appearing after levels 4 and 6 while the loop
		// plays all ten levels.
		PlayerPrefs.SetInt("GoToRateUs", 1);
		Arrive();
		// Boarding makes the taxi kinematic, hides the driving canvas and main camera, opens the
		// door and walks the passenger. The drop point appears at once.
		Do("trigger taxi l1_pickpoint");
		Assert.True(Get<Rigidbody>("taxi").isKinematic);
		Assert.False(Get<Canvas>("RCCCanvas").enabled);
		Assert.False(Get<Camera>("Main Camera").enabled);
		Assert.True(Get<Animator>("l1_pick_taxi").GetBool("is_door_open"));
		Assert.True(Get<Animator>("l1_char_sit").GetBool("is_walk"));
		Assert.True(Live("l1_drop_point"));
		Do("wait 2");
		// At 2 seconds the passenger has reached the taxi's x and stops walking. At 3.1 it is gone
		// and the door closes, and at 6.1 the pick taxi is gone and driving resumes.
		Assert.Equal(Obj("l1_pick_taxi").transform.position.x, Obj("l1_char_sit").transform.position.x, 0);
		Assert.False(Get<Animator>("l1_char_sit").GetBool("is_walk"));
		Do("wait 1.1");
		Assert.False(Live("l1_char_sit"));
		Assert.True(Get<Animator>("l1_pick_taxi").GetBool("is_door_close"));
		Do("wait 3");
		Assert.False(Live("l1_pick_taxi"));
		Assert.False(Get<Rigidbody>("taxi").isKinematic);
		Assert.True(Get<Canvas>("RCCCanvas").enabled);
		Assert.True(Get<Camera>("Main Camera").enabled);

		Do("trigger taxi l1_drop_point", "wait 2.1");
		Assert.True(Live("l1_drop_taxi"));
		Assert.True(Live("l1_char_drop"));
		// Level 1 pays 100, raising 300 to 400. The cash panel pauses at 0.0001 with the level 2
		// point already live.
		Do("wait 9");
		Assert.Contains("You Earn 100$", Text("cash_panel_text"));
		Assert.Equal(400, TotalCash);
		Assert.Equal("400", Text("cash"));
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.True(Live("l2_pickpoint"));
		Do("click Player ok");
		Assert.False(Live("cash_panel"));
		Assert.Equal(1f, Time.timeScale);

		for (int level = 2; level <= 10; level++)
		{
			int cash = TotalCash;
			Finish(level);
			// After levels 2–9 the next level's first point is live, numbered from level 3 on,
			// e.g. l3_pickpoint1. After level 10 the cash panel remains.
			Assert.True(Live(level <= 9 ? "l" + (level + 1) + "_pickpoint" + (level == 1 ? "" : "1") : "cash_panel"));
			Assert.Contains("You Earn " + fares[level - 1] + "$", Text("cash_panel_text"));
			Assert.Equal(cash + fares[level - 1], TotalCash);
			Assert.Equal(TotalCash.ToString(), Text("food_panel_cash"));
			Do("click Player ok");
			// The ten levels take roughly 400 game seconds of waits, more than the 360-unit tank,
			// so the test refuels once.
			if (level == 8) Do("trigger taxi feul_point", "click level_handeling feul_yes");
		}
	}

	[Fact]
	public void Rate_us_asks_after_levels_4_and_6_until_the_player_went_to_rate()
	{
		// Without GoToRateUs, the panel stays away after levels 1–3.
		Arrive();
		for (int level = 1; level <= 3; level++)
		{
			Finish(level);
			Assert.False(Live("rate_us_panel"));
			Do("click Player ok");
		}
		Finish(4);
		Assert.True(Live("rate_us_panel"));
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.False(Get<KGFMapSystem>("kgf_map1").enabled);
		// The cash panel's ok comes first. Then skip closes the rate-us panel and restores
		// timeScale and the map.
		Do("click Player ok", "click Player skip_rate_us");
		Assert.False(Live("rate_us_panel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<KGFMapSystem>("kgf_map1").enabled);

		Finish(5);
		Do("click Player ok");
		Finish(6);
		Assert.True(Live("rate_us_panel"));
		// Going to rate opens the store page and saves GoToRateUs as 1.
		Do("click Player go_to_rate_us");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.taldatec.city.taxi.driver.game", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("GoToRateUs"));
		Do("click Player ok", "click Player skip_rate_us");
	}

	[Fact]
	public void The_arrow_points_at_the_current_pick_or_drop_point()
	{
		Arrive();
		// One frame lets the arrow aim at the pick point. With sound left on, bg_music2 plays at
		// 0.5.
		Do("wait 0.02");
		Assert.Equal(0.5f, Get<AudioSource>("bg_music2").volume);
		var arrow = Obj("arrow1").transform;
		Assert.Equal((Obj("l1_pickpoint").transform.position - arrow.position).normalized, arrow.forward);
		Do("trigger taxi l1_pickpoint");
		Assert.Equal((Obj("l1_drop_point").transform.position - arrow.position).normalized, arrow.forward);
	}

	[Fact]
	public void Cars_loop_their_waypoints_and_only_the_walker_hit_by_the_taxi_falls_for_15_seconds()
	{
		Arrive();
		var car = Obj("car1").transform;
		var path = Get<pathFollower>("car1").path;
		var reached = new List<int>();
		// 1000 frames of 0.02 s, 20 seconds in all, record each waypoint the car comes within 0.5
		// of, skipping repeats, so the order shows the path looping back to 0 after 2.
		for (int i = 0; i < 1000; i++)
		{
			Engine.Step(0.02f);
			int near = Array.FindIndex(path, p => (p.position - car.position).magnitude < 0.5f);
			if (near >= 0 && (reached.Count == 0 || reached[reached.Count - 1] != near)) reached.Add(near);
		}
		Assert.Equal(new[] { 0, 1, 2, 0, 1, 2, 0 }, reached.Take(7));

		var walker = Obj("walker1").transform;
		// A car hitting the walker leaves it standing; only the taxi knocks it down.
		Do("collide walker1 car1");
		Assert.False(Get<Animator>("walker1").GetBool("is_death"));
		Do("collide walker1 taxi");
		Assert.True(Get<Animator>("walker1").GetBool("is_death"));
		var at = walker.position;
		var other = Obj("walker2").transform.position;
		// For 14.9 seconds the fallen walker stays put while walker2 moves on. By 15.1 it is up,
		// and by 16.1 it has moved.
		Do("wait 14.9");
		Assert.Equal(at, walker.position);
		Assert.NotEqual(other, Obj("walker2").transform.position);
		Do("wait 0.2");
		Assert.False(Get<Animator>("walker1").GetBool("is_death"));
		Do("wait 1");
		Assert.NotEqual(at, walker.position);
	}

	[Fact]
	public void Skip_resumes_time_and_asks_for_the_level_end()
	{
		Arrive();
		// skip from the fuel panel restores timeScale 1 as well as loading level_end.
		Do("trigger taxi feul_point", "click level_handeling skip");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("level_end", Engine.scene);
	}
}

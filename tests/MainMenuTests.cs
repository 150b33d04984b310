/*
 * Checks the main_menu scene from its first frames: start cash, loading panel, ads and music, the
 * sound toggle, vehicle browsing and buying, the exit and GDPR dialogs, links and the shop canvas.
 * Most tests first wait 3.1 seconds, the loading panel's 3 seconds plus a few frames, before
 * clicking. Ad checks read the console lines that the ad plug-ins print, which Game captures in
 * output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Game
{
	[Fact]
	public void Starting_gives_the_start_cash_once_shows_the_menu_after_loading_plays_an_ad_and_music()
	{
		// The first run stores 300 start cash. The loading panel covers the menu for 3 seconds
		// while the banner loads and an interstitial shows.
		Do("wait 0.1");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("300", Text("cash"));
		Assert.True(Live("loading_panel"));
		Assert.False(Live("main_menu_panel"));
		Assert.Equal(1f, Get<AudioSource>("bg_music").volume);
		Assert.True(Live("sound_on"));
		Assert.False(Live("soundOff"));
		Assert.Contains("AdMob: banner loaded", output.ToString());
		Assert.Contains("AdMob: interstitial shown", output.ToString());
		Do("wait 3");
		Assert.True(Live("main_menu_panel"));
		Assert.False(Live("loading_panel"));

		// A second run keeps the saved 1234 rather than resetting it to 300.
		PlayerPrefs.SetInt("TotalCash", 1234);
		Restart();
		Do("wait 0.1");
		Assert.Equal(1234, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("1234", Text("cash"));
	}

	[Fact]
	public void Sound_buttons_mute_and_restore_the_music_and_clicks_sound_only_while_on()
	{
		// Muting saves Sound 0 and swaps the buttons. Clicks then make no sound until
		// sound_off_func saves 1 again.
		Do("wait 3.1", "click main_UI sound_on_func");
		Assert.Equal(0f, Get<AudioSource>("bg_music").volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(Live("soundOff"));
		Assert.False(Live("sound_on"));
		Do("click main_UI play");
		Assert.DoesNotContain("sound: click", output.ToString());

		Do("click main_UI sound_off_func");
		Assert.Equal(1f, Get<AudioSource>("bg_music").volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Live("sound_on"));
		Do("click main_UI back_from_modeSelection");
		Assert.Contains("sound: click", output.ToString());
	}

	[Fact]
	public void Play_opens_the_vehicle_selection_and_back_returns_to_the_menu()
	{
		Do("wait 3.1", "click main_UI play");
		Assert.True(Live("car_selection_pannel"));
		Assert.False(Live("main_menu_panel"));
		Do("click main_UI back_from_modeSelection");
		Assert.False(Live("car_selection_pannel"));
		Assert.True(Live("main_menu_panel"));
	}

	[Fact]
	public void Exit_dialog_closes_on_no_and_quits_on_yes()
	{
		Do("wait 3.1", "click main_UI exit");
		Assert.True(Live("exit_panel"));
		Assert.False(Live("main_menu_panel"));
		Do("click main_UI no");
		Assert.False(Live("exit_panel"));
		Assert.True(Live("main_menu_panel"));
		Assert.False(Engine.quit);
		Do("click main_UI exit", "click main_UI yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Links_open_their_addresses_and_the_GDPR_answers_are_saved_behind_a_loading_screen()
	{
		// Opening the privacy policy also saves ShowGDPR as 1.
		Do("wait 3.1", "click main_UI rate_us", "click main_UI more_game", "click main_UI privacy_policy2");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.taxi.driver.game", output.ToString());
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example+Games", output.ToString());
		Assert.Contains("open URL http://studio.example/privacy-policy/", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));

		foreach (var answer in new[] { "GDPR_no", "privacy_policy" })
		{
			// Each answer to the GDPR dialog saves ShowGDPR 1 and passes through the 3-second
			// loading panel back to the menu.
			PlayerPrefs.SetInt("ShowGDPR", 0);
			Do("click main_UI " + answer);
			Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));
			Assert.True(Live("loading_panel"));
			Do("wait 3.1");
			Assert.False(Live("loading_panel"));
			Assert.True(Live("main_menu_panel"));
		}
		Assert.Contains("Unity Ads: video played", output.ToString());
	}

	[Fact]
	public void Shop_enables_its_canvas_over_the_hidden_menu_and_back_undoes_it()
	{
		Do("wait 3.1", "click main_UI goToShop");
		Assert.True(Get<Canvas>("GunSelection").enabled);
		Assert.False(Live("main_menu_panel"));
		Do("click main_UI back_from_Shop");
		Assert.False(Get<Canvas>("GunSelection").enabled);
		Assert.True(Live("main_menu_panel"));
	}

	[Fact]
	public void A_finished_rewarded_video_adds_600_cash()
	{
		// The rewarded video's result arrives a frame after Show, so cash stays 300 until the next
		// frame adds 600.
		Do("wait 3.1", "click main_UI play", "click AdManager ShowAd");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
		Do("wait 0.02");
		Assert.Equal(900, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("900", Text("cash"));
	}

	[Fact]
	public void Browsing_shows_one_taxi_at_a_time_with_its_price_until_unlocked()
	{
		// StartCash 1 keeps the menu from setting 300 start cash over the 2000 set here; taxi 3
		// starts unlocked.
		PlayerPrefs.SetInt("StartCash", 1);
		PlayerPrefs.SetInt("TotalCash", 2000);
		PlayerPrefs.SetInt("UnlockTaxi3", 1);
		Do("wait 3.1", "click main_UI play");
		Assert.Equal("2000", Text("cash"));
		// Taxi 1 comes first, so back is disabled.
		Assert.False(Get<Button>("back_btn").interactable);

		Do("click gun_selection next_gun");
		Assert.Equal(new[] { false, true, false }, new[] { Live("taxi1"), Live("taxi2"), Live("taxi3") });
		Assert.Equal(1, PlayerPrefs.GetInt("SelectTaxi"));
		// Taxi 2 is locked, so its 5000 price shows with the buy button.
		Assert.Equal("5000", Text("cashBarText"));
		Assert.True(Live("buyBtn"));
		Assert.False(Live("select"));
		Assert.True(Get<Button>("back_btn").interactable);

		Do("click gun_selection next_gun");
		Assert.True(Live("taxi3"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectTaxi"));
		Assert.False(Live("buyBtn"));
		Assert.True(Live("select"));
		// Taxi 3 is last, so next is disabled; since it is unlocked it shows select.
		Assert.False(Get<Button>("next_btn").interactable);

		Do("click gun_selection back_gun", "click gun_selection back_gun");
		Assert.True(Live("taxi1"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectTaxi"));
		// Taxi 1 shows no price bar.
		Assert.False(Live("cashBar"));
		Assert.True(Live("select"));
		Assert.True(Get<Button>("next_btn").interactable);
		Assert.False(Get<Button>("back_btn").interactable);
	}

	[Fact]
	public void Buying_takes_the_price_and_unlocks_or_warns_when_cash_is_short()
	{
		PlayerPrefs.SetInt("StartCash", 1);
		PlayerPrefs.SetInt("TotalCash", 6000);
		// 6000 − 5000 for taxi 2 leaves 1000 and saves UnlockTaxi2.
		Do("wait 3.1", "click main_UI play", "click gun_selection next_gun", "click gun_selection buy_Gun");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockTaxi2"));
		Assert.Equal("1000", Text("cash"));
		Assert.True(Live("select"));
		Assert.False(Live("buyBtn"));

		// Taxi 3 costs more than the 1000 left, so the buy is refused and a warning shows for 2
		// seconds.
		Do("click gun_selection next_gun", "click gun_selection buy_Gun");
		Assert.True(Live("not_enough_cash"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockTaxi3"));
		Assert.True(Live("buyBtn"));
		Do("wait 2");
		Assert.False(Live("not_enough_cash"));
	}

	[Fact]
	public void Driving_off_shows_loading_plays_an_ad_and_loads_the_level_4_seconds_later()
	{
		Do("wait 3.1", "click main_UI play", "wait 1");
		// Cleared so the interstitial check sees only the one shown on driving off.
		output.GetStringBuilder().Clear();
		Do("click gun_selection got_to_next");
		Assert.True(Live("loading_panel"));
		Assert.Contains("AdMob: interstitial shown", output.ToString());
		// The driving scene loads at 4 seconds after got_to_next: still main_menu at 3.9.
		Do("wait 3.9");
		Assert.Equal("main_menu", Engine.scene);
		Do("wait 0.1");
		Assert.Equal("game_play", Engine.scene);
	}
}

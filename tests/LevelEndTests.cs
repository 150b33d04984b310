/*
 * Drives into the level, ends it through level_handeling's skip and exercises the level_end
 * scene's buttons, reading the prefs they write and the scenes they load. EndLevel waits one frame
 * after skip so the pending scene load and its Awake calls run before the checks. Unlocked reads
 * which of the five level buttons are interactable. UnlockAfter checks that a later unlock from a
 * lower level leaves the higher saved one in place.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : Game
{
	static void EndLevel() => Do("click level_handeling skip", "wait 0.02");

	static bool[] Unlocked() => new[] { 1, 2, 3, 4, 5 }.Select(i => Get<Button>("level_btn" + i).interactable).ToArray();

	// Unlocks after the given level, then after a lower one, which must not lower it again.
	static void UnlockAfter(int level, int lower)
	{
		PlayerPrefs.SetInt("SelectLevel", level);
		Do("click level_end unlock");
		PlayerPrefs.SetInt("SelectLevel", lower);
		Do("click level_end unlock");
	}

	[Fact]
	public void Level_end_shows_the_fail_panel_and_an_ad_and_leads_to_a_retry_or_the_menu()
	{
		DriveOff();
		// Without a completed level the scene shows the fail panel and plays a Unity Ads video.
		EndLevel();
		Assert.Equal("level_end", Engine.scene);
		Assert.True(Live("level_fail"));
		Assert.False(Live("level_complete"));
		Assert.Contains("Unity Ads: video played", output.ToString());
		Assert.Equal(1f, Get<AudioSource>("bg_music").volume);

		// Sound 0 is read when the next scenes start, so bg_music is muted after the retry and is
		// still muted back in the menu.
		PlayerPrefs.SetInt("Sound", 0);
		Do("click level_end retry", "wait 0.02");
		Assert.Equal("game_play", Engine.scene);
		EndLevel();
		Assert.Equal(0f, Get<AudioSource>("bg_music").volume);
		Do("click level_end menu", "wait 0.02");
		Assert.Equal("main_menu", Engine.scene);
		Assert.True(Live("loading_panel"));
		Assert.Equal(0f, Get<AudioSource>("bg_music").volume);
	}

	[Fact]
	public void Unlock_raises_the_highest_level_of_the_selected_map_or_story_and_never_lowers_it()
	{
		DriveOff();
		EndLevel();
		// In map mode each of the ten maps keeps its own HighestLevelM entry. Unlocking after 3
		// and then 2 leaves 3, and HighestMap stays 0 while no level 5 is finished.
		PlayerPrefs.SetInt("SelectMode", 1);
		for (int map = 1; map <= 10; map++)
		{
			PlayerPrefs.SetInt("SelectMap", map);
			UnlockAfter(3, 2);
			Assert.Equal(3, PlayerPrefs.GetInt("HighestLevelM" + map));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("HighestMap"));

		PlayerPrefs.SetInt("SelectLevel", 5);
		// Finishing level 5 sets HighestMap to the map and unlocks a gun at maps 1, 3 and 5. A
		// later unlock on map 2 leaves HighestMap at 5.
		foreach (var (map, gun) in new[] { (1, "UnlockGun3"), (3, "UnlockGun4"), (5, "UnlockGun5") })
		{
			PlayerPrefs.SetInt("SelectMap", map);
			Do("click level_end unlock");
			Assert.Equal(map, PlayerPrefs.GetInt("HighestMap"));
			Assert.Equal(1, PlayerPrefs.GetInt(gun));
		}
		PlayerPrefs.SetInt("SelectMap", 2);
		Do("click level_end unlock");
		Assert.Equal(5, PlayerPrefs.GetInt("HighestMap"));

		PlayerPrefs.SetInt("SelectMode", 2);
		for (int story = 1; story <= 3; story++)
		{
			PlayerPrefs.SetInt("SelectStory", story);
			UnlockAfter(4, 1);
			Assert.Equal(4, PlayerPrefs.GetInt("HighestLevelS" + story));
		}
	}

	[Fact]
	public void Next_returns_to_the_level_buttons_unlocked_up_to_the_saved_highest_level()
	{
		DriveOff();
		EndLevel();
		PlayerPrefs.SetInt("SelectMode", 1);
		PlayerPrefs.SetInt("SelectMap", 4);
		// HighestLevelM4 3 enables buttons 1–3 of the five.
		PlayerPrefs.SetInt("HighestLevelM4", 3);
		Do("click level_end next", "wait 0.02");
		Assert.Equal("main_menu", Engine.scene);
		Assert.False(Live("loading_panel"));
		Assert.Equal(new[] { true, true, true, false, false }, Unlocked());

		// Choosing level 1 reloads the driving level after its 2-second delay, so it can be ended
		// again.
		Do("click level_selection level_select 1", "wait 2");
		EndLevel();
		PlayerPrefs.SetInt("SelectMode", 2);
		PlayerPrefs.SetInt("SelectStory", 2);
		PlayerPrefs.SetInt("HighestLevelS2", 2);
		// Only the selected story counts: story 3's 4 is ignored, and story 2's 2 enables two
		// buttons.
		PlayerPrefs.SetInt("HighestLevelS3", 4);
		Do("click level_end next", "wait 0.02");
		Assert.Equal(new[] { true, true, false, false, false }, Unlocked());
	}

	[Fact]
	public void Choosing_a_level_saves_it_and_loads_the_driving_level_2_seconds_later()
	{
		// level_select 3 saves 3 at once and shows loading. The driving scene loads only at 2
		// seconds; at 1.9 it is still main_menu.
		Do("wait 3.1", "click level_selection level_select 3");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectLevel"));
		Assert.True(Live("loading"));
		Do("wait 1.9");
		Assert.Equal("main_menu", Engine.scene);
		Do("wait 0.1");
		Assert.Equal("game_play", Engine.scene);
	}
}

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/jobs.md, in its order, with the rules that job rests on.
public class Jobs : Play {

	static string Vehicle () {
		// Exactly one Character object must be active; Single throws otherwise.
		return GameObject.scene.Single (o => o.name.StartsWith ("Character") && o.activeSelf).name;
	}

	void Store (string vehicle, string price, int selectedCar) {
		Assert.Equal (vehicle, Vehicle ());
		Assert.Equal (price, Get<Text> ("priceTxt").text);
		// BuyBtn shows only for a nonzero price; SelectedCar counts vehicles from 1.
		Assert.Equal (price != "0", Shown ("BuyBtn"));
		Assert.Equal (selectedCar, PlayerPrefs.GetInt ("SelectedCar"));
	}

	[Fact]
	public void Menu_start_restores_time_volume_and_saved_settings () {
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PlayerPrefs.SetString ("musicStatus", "OFF");
		Open ("Menu");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("music_off", Get<Image> ("musicbtn").sprite.name);
		Assert.False (Get<AudioSource> ("MusicController").enabled);
		Assert.Equal ("sound_on", Get<Image> ("soundbtn").sprite.name);
		Assert.True (Get<AudioSource> ("SoundController").enabled);
	}

	[Fact]
	public void Sound_button_flips_the_setting_and_the_click_sound () {
		Open ("Menu");
		Acts ("BtnSound", "soundController", "BtnSound");
		Assert.Equal ("OFF", PlayerPrefs.GetString ("SoundStatus"));
		Assert.Equal ("sound_off", Get<Image> ("soundbtn").sprite.name);
		Assert.False (Get<AudioSource> ("SoundController").enabled);
		// The click after sound went off is not logged, so two presses give one.
		Assert.Equal (1, Logged ("click"));
		Acts ("soundController", "BtnSound");
		Assert.Equal ("ON", PlayerPrefs.GetString ("SoundStatus"));
		Assert.Equal ("sound_on", Get<Image> ("soundbtn").sprite.name);
		Assert.True (Get<AudioSource> ("SoundController").enabled);
		Assert.Equal (2, Logged ("click"));
	}

	[Fact]
	public void Music_button_turns_unset_music_off_then_on () {
		Open ("Menu");
		// With no saved musicStatus, the first press turns music off.
		Player.Act ("musicController");
		Assert.Equal ("OFF", PlayerPrefs.GetString ("musicStatus"));
		Assert.Equal ("music_off", Get<Image> ("musicbtn").sprite.name);
		Assert.False (Get<AudioSource> ("MusicController").enabled);
		Player.Act ("musicController");
		Assert.Equal ("ON", PlayerPrefs.GetString ("musicStatus"));
		Assert.Equal ("music_on", Get<Image> ("musicbtn").sprite.name);
		Assert.True (Get<AudioSource> ("MusicController").enabled);
	}

	[Fact]
	public void Settings_panel_closes_by_cross_or_Escape () {
		Open ("Menu");
		Player.Act ("Setting");
		Assert.True (Shown ("settingPnl"));
		Assert.False (Shown ("menuPnl"));
		Player.Act ("crossbtn");
		Assert.False (Shown ("settingPnl"));
		Assert.True (Shown ("menuPnl"));
		Acts ("Setting", "Escape");
		Assert.False (Shown ("settingPnl"));
		Assert.True (Shown ("menuPnl"));
	}

	[Fact]
	public void Quit_panel_presses_back_once_a_visit_and_ok_quits () {
		Open ("Menu");
		Acts ("Exit", "Exit");
		Assert.True (Shown ("quitPnl"));
		Assert.False (Shown ("menuPnl"));
		// Two Exit presses open the panel once and count one back press.
		Assert.Equal (1, Logged ("ADManager.BackPress"));
		Player.Act ("cancel");
		Assert.True (Shown ("menuPnl"));
		// Escape from the menu panel opens the quit panel, and a second Escape closes it.
		Player.Act ("Escape");
		Assert.True (Shown ("quitPnl"));
		Assert.Equal (2, Logged ("ADManager.BackPress"));
		Player.Act ("Escape");
		Assert.False (Shown ("quitPnl"));
		Assert.True (Shown ("menuPnl"));
		Assert.False (Application.quitting);
		Acts ("Exit", "ok");
		Assert.True (Application.quitting);
		// Reset so the flag does not carry into later tests.
		Application.quitting = false;
	}

	[Fact]
	public void Share_and_more_games_go_to_the_ad_service () {
		Open ("Menu");
		Acts ("share", "more");
		Assert.Equal (1, Logged ("ADManager.ShareURL"));
		Assert.Equal (1, Logged ("ADManager.MoreGameDortaRa"));
	}

	[Fact]
	public void Play_opens_the_store () {
		Open ("Menu");
		Player.Act ("play_menu");
		Assert.Equal ("Store", Application.loadedLevelName);
		Assert.True (Shown ("StoreManager"));
	}

	[Fact]
	public void Next_browses_three_vehicles_in_a_loop_and_an_owned_one_costs_nothing () {
		// Owning car1 makes Character1 cost nothing.
		PlayerPrefs.SetInt ("cash", 1234);
		PlayerPrefs.SetInt ("car1", 1);
		Open ("Store");
		Player.Act ("Next");
		Store ("Character1", "0", 2);
		Assert.Equal ("1234", Get<Text> ("currentCash").text);
		Player.Act ("Next");
		Store ("Character2", "8000", 3);
		Player.Act ("Next");
		Store ("Character0", "0", 1);
	}

	[Fact]
	public void Previous_browses_them_the_other_way () {
		PlayerPrefs.SetInt ("car2", 1);
		Open ("Store");
		Player.Act ("Previous");
		Store ("Character2", "0", 3);
		Player.Act ("Previous");
		Store ("Character1", "5000", 2);
		Player.Act ("Previous");
		Store ("Character0", "0", 1);
	}

	[Fact]
	public void Buy_takes_exactly_the_price_and_refuses_one_less () {
		PlayerPrefs.SetInt ("cash", 8000);
		Open ("Store");
		Acts ("Next", "Next", "buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car2"));
		Assert.False (Shown ("BuyBtn"));
		PlayerPrefs.SetInt ("cash", 4999);
		// From Character2, two presses of Next reach Character1, priced 5000, one more than the
		// cash.
		Acts ("Next", "Next", "buy");
		Assert.Equal (4999, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
		Assert.True (Shown ("notificationPanel"));
		// The notice stays for 0.9 s and hides at 1 s.
		Player.Act ("", 9);
		Assert.True (Shown ("notificationPanel"));
		Player.Act ("", 1);
		Assert.False (Shown ("notificationPanel"));
	}

	[Fact]
	public void Leaving_the_store_goes_on_to_level_selection_or_back_to_the_menu () {
		Open ("Store");
		Acts ("Previous", "goNext");
		// Previous from Character0 wraps to Character2, which is stored here as 2 while
		// SelectedCar counts it as 3.
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedTruck"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Open ("Store");
		Player.Act ("goBack");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Open ("Store");
		Player.Act ("Escape");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void An_open_level_loads_two_seconds_after_it_is_chosen_even_after_next_froze_time () {
		Open ("Level1");
		Player.Act ("next");
		// One frame after the pick shows the panel; the interstitial is due at 1 s and the load at
		// 2 s.
		Player.Act ("level 1", 1);
		Assert.True (Shown ("loadingPnl"));
		Player.Act ("", 9);
		Assert.False (ADManager.showInterstitial);
		Player.Act ("", 1);
		Assert.True (ADManager.showInterstitial);
		Player.Act ("", 9);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Player.Act ("", 1);
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void A_locked_level_opens_once_the_level_before_is_complete () {
		Open ("LevelSelection");
		// Three seconds pass with level3Status not unlocked, so nothing loads.
		Player.Act ("level 3", 30);
		Assert.False (Shown ("loadingPnl"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Open ("Level2");
		// The two empty acts cover the 2 s load wait.
		Acts ("OnTriggerEnter Finish", "next", "level 3", "", "");
		Assert.Equal ("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void A_level_waits_behind_the_objective_then_counts_down_and_fails_below_zero () {
		Open ("Level1");
		var time = Get<Text> ("time");
		string frozen = time.text;
		Player.Act ("");
		Assert.Equal (frozen, time.text);
		Assert.True (Shown ("objectivePnl"));
		Player.Act ("OK");
		Assert.False (Shown ("objectivePnl"));
		Assert.True (Shown ("gamePnl"));
		// The counter was set to 60 and runs only after OK; one second takes exactly 1 off,
		// printed with two decimals.
		Assert.Equal ((float.Parse (frozen) - 1).ToString ("f2"), time.text);
		// 58 s more leave the counter at 1, and the next second takes it past zero.
		Player.Act ("", 580);
		Assert.False (Shown ("failPnl"));
		Player.Act ("");
		Assert.True (Shown ("failPnl"));
		// The Failed call is counted once, not once for each frame the panel stays up.
		Player.Act ("");
		Assert.Equal (1, Logged ("ADManager.Failed"));
	}

	[Theory]
	[InlineData ("Level1", 1677)]
	[InlineData ("Level8", 2820)]
	[InlineData ("Level9", 2880)]
	[InlineData ("Level10", 2880)]
	public void Falling_below_the_level_height_fails_it (string level, float height) {
		Open (level);
		Player.Act ("OK");
		var bike = Find ("byecycle").transform;
		// Half a unit either side of each level's height decides whether it fails.
		bike.position = new Vector3 (0, height + 0.5f, 0);
		Player.Act ("");
		Assert.False (Shown ("failPnl"));
		bike.position = new Vector3 (0, height - 0.5f, 0);
		Player.Act ("");
		Assert.True (Shown ("failPnl"));
		Assert.False (Shown ("gamePnl"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get<AudioSource> ("canvasMusic").enabled);
	}

	[Fact]
	public void A_crash_plays_death_and_shows_the_fail_panel_after_0_7_s () {
		Open ("Level1");
		Player.Act ("OK");
		// Six 0.1 s frames make 0.6 s, one frame short of the delay.
		Player.Act ("OnCollisionEnter Fail", 6);
		Assert.True (Playing ("death"));
		Assert.False (Shown ("failPnl"));
		Player.Act ("", 1);
		Assert.True (Shown ("failPnl"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Finishing_shows_the_reward_and_adds_it_to_cash () {
		PlayerPrefs.SetInt ("cash", 1200);
		Open ("Level1");
		Acts ("OK", "OnTriggerEnter Finish");
		Assert.True (Shown ("completePnl"));
		Assert.Equal ("500", Get<Text> ("cashtext").text);
		// 1200 plus the reward of 500.
		Assert.Equal (1700, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("unlock", PlayerPrefs.GetString ("level2Status"));
	}

	[Fact]
	public void Every_level_rewards_once_and_unlocks_the_next_but_the_last () {
		for (int n = 1; n <= 10; n++) {
			PlayerPrefs.DeleteAll ();
			Open ("Level" + n);
			// A second finish must not pay again; Level10 unlocks nothing, so level11Status stays
			// empty.
			Acts ("OnTriggerEnter Finish", "OnTriggerEnter Finish");
			Assert.Equal (500, PlayerPrefs.GetInt ("cash"));
			for (int k = 1; k <= 11; k++)
				Assert.Equal (k == n + 1 && n < 10 ? "unlock" : "", PlayerPrefs.GetString ("level" + k + "Status"));
		}
	}

	[Fact]
	public void Pause_freezes_and_mutes_once_and_Resume_undoes_it () {
		Open ("Level1");
		// Pressing Pause twice counts the ad call only once.
		Acts ("OK", "Pause", "Pause");
		Assert.True (Shown ("pausePnl"));
		Assert.False (Shown ("gamePnl"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get<AudioSource> ("canvasMusic").enabled);
		Assert.Equal (1, Logged ("ADManager.Paused"));
		// soundOff comes first, to check that Resume restores volume 1.
		Acts ("soundOff", "Resume");
		Assert.False (Shown ("pausePnl"));
		Assert.True (Shown ("gamePnl"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Get<AudioSource> ("canvasMusic").enabled);
		Player.Act ("Escape");
		Assert.True (Shown ("pausePnl"));
		Assert.Equal (2, Logged ("ADManager.Paused"));
		Player.Act ("Escape");
		Assert.True (Shown ("gamePnl"));
		Acts ("soundOff", "timescale");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void A_level_restarts_or_leaves_for_the_menu_or_level_selection () {
		Open ("Level4");
		Acts ("OK", "Restart");
		Assert.Equal ("Level4", Application.loadedLevelName);
		Assert.True (Shown ("objectivePnl"));
		// Restart shows the objective again with time frozen.
		Assert.Equal (0, Time.timeScale);
		Player.Act ("menu");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Open ("Level4");
		Player.Act ("next");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void Ride_buttons_play_the_bike_clips_and_a_turn_while_riding_rides_on () {
		Open ("Level1");
		Player.Act ("Break");
		Assert.True (Playing ("break"));
		Player.Act ("LeftTurn");
		Assert.True (Playing ("left"));
		Player.Act ("RightTurn");
		Assert.True (Playing ("right"));
		Player.Act ("Race");
		Assert.True (Playing ("ride"));
		// Once riding, the turn buttons leave ride playing.
		Player.Act ("LeftTurn");
		Assert.True (Playing ("ride"));
		Player.Act ("RightTurn");
		Assert.True (Playing ("ride"));
	}

	[Fact]
	public void The_crash_clip_gives_way_to_ride_while_time_runs_and_heights_and_finish_are_logged () {
		Open ("Level1");
		Player.Act ("OK");
		Player.Act ("OnCollisionEnter Fail", 9);
		Assert.True (Playing ("death"));
		// GamePlay froze time at 0.7 s; ride waits for 0.3 s more of running time.
		Time.timeScale = 1;
		Player.Act ("", 2);
		Assert.True (Playing ("death"));
		Player.Act ("", 1);
		Assert.True (Playing ("ride"));
		Assert.Equal (0, Logged ("LevelFailed"));
		Find ("byecycle").transform.position = new Vector3 (0, 1686, 0);
		Player.Act ("", 1);
		Assert.Equal (1, Logged ("LevelFailed"));
		Player.Act ("OnTriggerEnter Finish");
		Assert.Equal (1, Logged ("complete"));
	}

	[Fact]
	public void The_menu_camera_orbits_its_target_at_22_degrees_a_second () {
		Open ("Menu");
		var at = Find ("camera").transform.position;
		Assert.Equal (10, Vector3.Distance (at, Find ("target").transform.position), 3);
		// Orbiting from (0, 0, -10) keeps the distance at 10; a 22 degree turn leaves x at -10 sin
		// 22°, about -3.75.
		Assert.Equal (-10 * Math.Sin (22 * Math.PI / 180), at.x, 3);
	}

	[Fact]
	public void An_opponent_starts_when_its_tag_enters () {
		Open ("Level1");
		Player.Act ("OnTriggerEnter opponent1");
		Assert.True (Get<hoMove> ("car1").enabled);
		Assert.False (Get<hoMove> ("car2").enabled);
		Player.Act ("OnTriggerEnter opponent2");
		Assert.True (Get<hoMove> ("car2").enabled);
	}

	[Fact]
	public void Respawn_takes_the_nearest_checkpoint_and_the_first_of_a_tie () {
		Player.Load ("Level1");
		// Respawn3 at (-10, 2950, 0) and Respawn1 at (10, 2950, 0) are both about 51 from the bike
		// at (0, 3000, 0), while Respawn2 is about 71; the tie goes to Respawn1, made first.
		new GameObject ("Respawn3") { tag = "Respawn" }.transform.position = new Vector3 (-10, 2950, 0);
		// Load runs no frames, so the empty act gives the scripts their first second before
		// Respawn is sent.
		Acts ("", "Respawn");
		var bike = Find ("byecycle").transform;
		Assert.Equal (Find ("Respawn1").transform.position, bike.position);
		Assert.Equal (Find ("Respawn1").transform.localRotation, bike.localRotation);
		// From here Respawn2 is 10 away and the other two about 41.
		bike.position = new Vector3 (0, 2950, 40);
		Player.Act ("Respawn");
		Assert.Equal (Find ("Respawn2").transform.position, bike.position);
	}

	[Fact]
	public void respon_nudges_the_bike () {
		Open ("Level1");
		Player.Act ("respon");
		// From (0, 3000, 0) the bike moves by (3, 3, 4).
		Assert.Equal (new Vector3 (3, 3003, 4), Find ("byecycle").transform.position);
	}
}

/*
 * Tests for the game_play scene. start saves the chosen level and taxi to PlayerPrefs before open
 * builds the scene and runs its first frame. Each test then moves game time with Engine.Run or
 * Engine.Frame and checks objects, labels and the level script's static fields. Level numbers
 * count from 1, while the levels and spot arrays count from 0.
 */
using System.Linq;
using n_level_handeling;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	static level_handeling start (int level, int taxi) {
		PlayerPrefs.SetInt ("SelectLevel", level);
		PlayerPrefs.SetInt ("SelectTaxi", taxi);
		open ("game_play");
		return Engine.Find<level_handeling> ();
	}

	/// <summary>
	/// Forward comes from trigonometry, so directions are compared within 0.01 rather than exactly.
	/// </summary>
	static bool near (Vector3 a, Vector3 b) => (a - b).magnitude < 0.01f;

	[Fact]
	public void Level_3_sets_up_its_level_taxi_spot_and_limits () {
		level_handeling level = start (3, 1);
		// Level 3 shows levels [2] and places taxi 1 on spot [2]; only the chosen entries stay
		// active.
		Assert.Equal (new [] { 2 }, Enumerable.Range (0, 10).Where (i => level.levels [i].activeSelf));
		Assert.Equal (new [] { 1 }, Enumerable.Range (0, 6).Where (i => level.vehicle [i].activeSelf));
		Assert.Equal (level.jungle_vehicle_position [2].transform.position, level.vehicle [1].transform.position);
		Assert.Equal (level.jungle_vehicle_position [2].transform.rotation, level.vehicle [1].transform.rotation);
		Assert.Equal (100.0f, level_handeling.i_time);
		Assert.Equal ("25", text (GameObject.Find ("t_check_point")));
		Assert.Equal (500, level_handeling.i_score);
	}

	[Theory]
	[InlineData (3, false)]
	[InlineData (2, true)]
	[InlineData (8, false)]
	public void A_level_gets_its_textures_and_rain_or_snow_for_the_taxi (int level_no, bool snowy) {
		level_handeling level = start (level_no, 1);
		Assert.Same (snowy ? level.snow_road_textrue : level.road_texture, level.rend.mainTexture);
		Assert.Equal (snowy, level.snow [1].activeSelf);
		Assert.Equal (!snowy, level.rain [1].activeSelf);
	}

	[Fact]
	public void Instruction_types_a_letter_every_tenth_then_OK_starts_the_countdown_to_level_end () {
		level_handeling level = start (5, 0);
		GameObject instruction = GameObject.Find ("instruction_text");
		Assert.Equal ("D", text (instruction));
		// Engine.Run (0.1) is five frames of 0.02 s, which adds one letter.
		Engine.Run (0.1f);
		Assert.Equal ("Dr", text (instruction));
		// 5.5 s after the first frame, the whole 55-letter sentence is shown.
		Engine.Run (5.4f);
		Assert.Equal ("Drive Fast On Road And Reach At Destination before Time", text (instruction));
		// The OK button is still hidden at 7.4 s and is shown by 7.6 s.
		Engine.Run (1.9f);
		Assert.False (level.ok_btn.activeSelf);
		Engine.Run (0.2f);
		Assert.True (level.ok_btn.activeSelf);

		level.ok ();
		Assert.False (level.ok_btn.activeSelf);
		Engine.Run (10);
		Assert.Equal ("54", text (GameObject.Find ("t_time")));
		Engine.Run (55.5f);
		// A scene load the script asks for happens at the end of the same frame.
		Assert.Equal ("level_end", Engine.scene);
	}

	[Fact]
	public void Arrow_faces_pick_points_in_order_before_the_drop_point () {
		// No level is saved here, so SelectLevel reads 0, and the arrow first faces pick_point at
		// (10, 0, 0).
		open ("game_play");
		Transform arrow = Engine.Find<arrow_script> ().transform;
		Assert.True (near (new Vector3 (1, 0, 0), arrow.forward));

		// Hidden objects drop out of the tag search, so the arrow moves on to pick_point2 at (-5,
		// 0, 0), then to drop_point at (0, 0, -10).
		GameObject.Find ("pick_point").SetActive (false);
		GameObject second = new GameObject ("pick_point2") { tag = "pick_point2" };
		second.transform.position = new Vector3 (-5, 0, 0);
		Engine.Frame ();
		Assert.True (near (new Vector3 (-1, 0, 0), arrow.forward));

		second.SetActive (false);
		Engine.Frame ();
		Assert.True (near (new Vector3 (0, 0, -1), arrow.forward));
	}

	[Fact]
	public void Passenger_walks_to_the_first_path_point_and_stops_within_half_a_metre () {
		open ("game_play");
		char_walk walk = Engine.Find<char_walk> ();
		Animator animator = walk.char_.GetComponent<Animator> ();
		Engine.Run (1);
		// After 50 frames, the passenger that started at the origin is about 1 m along x, heading
		// toward the path point at x = 3.
		Assert.InRange (walk.transform.position.x, 0.9f, 1.1f);
		Assert.True (animator.GetBool ("is_walk"));
		Engine.Run (3);
		Assert.False (animator.GetBool ("is_walk"));
		Assert.True ((walk.path [0].position - walk.transform.position).magnitude < 0.5f);
		Vector3 stopped = walk.transform.position;
		// Once it has stopped, it stays put.
		Engine.Run (1);
		Assert.Equal (stopped, walk.transform.position);
	}

	[Fact]
	public void ShowAd_shows_the_rewarded_video_zone () {
		start (1, 0).ShowAd (0);
		Assert.Equal ("Unity Ads: rewardedVideo video, full screen", AdLog.shown.Last ());
	}
}

/*
 * Tests for the level_end scene. finish sets the static outcome and score on level_handeling, then
 * builds the results scene so its script reads them. The tests check the pay, HighestLevel, which
 * ad shows and where each exit leads.
 */
using n_level_handeling;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ResultsTests : Play {
	static level_end finish (bool complete, int score) {
		level_handeling.is_complete = complete;
		level_handeling.i_score = score;
		open ("level_end");
		return Engine.Find<level_end> ();
	}

	[Theory]
	[InlineData (2, 4)]
	[InlineData (6, 6)]
	public void A_completed_level_pays_its_score_and_raises_but_never_lowers_HighestLevel (int highest, int after) {
		PlayerPrefs.SetInt ("TotalCash", 100);
		PlayerPrefs.SetInt ("SelectLevel", 4);
		PlayerPrefs.SetInt ("HighestLevel", highest);
		level_end results = finish (true, 600);
		Assert.True (results.level_complete.activeSelf);
		Assert.False (results.level_fail.activeSelf);
		Assert.Equal ("Score : 600", text (results.score_text));
		Assert.Equal ("700", text (results.total_cash));
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (after, PlayerPrefs.GetInt ("HighestLevel"));
		// The bottom banner is the first ad line logged.
		Assert.Equal ("Audience Network: banner banner_placement at BOTTOM", AdLog.shown [0]);
	}

	[Fact]
	public void A_failed_level_pays_nothing () {
		PlayerPrefs.SetInt ("TotalCash", 100);
		level_end results = finish (false, 600);
		Assert.True (results.level_fail.activeSelf);
		Assert.False (results.level_complete.activeSelf);
		Assert.Equal ("100", text (results.total_cash));
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
	}

	[Theory]
	[InlineData (true, true, "Heyzap: interstitial, full screen")]
	[InlineData (false, true, "Unity Ads: video video, full screen")]
	[InlineData (false, false, "Audience Network: interstitial interstitial_placement, full screen")]
	public void One_interstitial_shows_from_Heyzap_else_a_ready_video_else_Audience_Network (bool heyzap, bool video, string ad) {
		HZInterstitialAd.available = heyzap;
		Advertisement.ready = video;
		finish (false, 0);
		Assert.Equal (new [] { "Audience Network: banner banner_placement at BOTTOM", ad }, AdLog.shown);
	}

	[Theory]
	[InlineData ("next", "main_menu", true, 1)]
	[InlineData ("retry", "game_play", false, 1)]
	[InlineData ("menu", "main_menu", false, 0)]
	public void Each_exit_disposes_the_banner_clicks_when_sound_is_1_and_loads_its_scene (string exit, string scene, bool from_next, int sound) {
		PlayerPrefs.SetInt ("Sound", sound);
		PlayerPrefs.SetInt ("SelectLevel", 1);
		level_end results = finish (false, 0);
		// The exit is called by its method name; only next sets isFromNext, and Sound 0 plays no
		// click.
		typeof (level_end).GetMethod (exit).Invoke (results, null);
		Assert.True (results.banner_view.disposed);
		Assert.Equal (sound, results.click.plays);
		Assert.Equal (from_next, main_UI.isFromNext);
		// LoadScene only marks the scene as pending, and Engine.Frame loads it at the end of the
		// frame.
		Engine.Frame ();
		Assert.Equal (scene, Engine.scene);
	}

	[Fact]
	public void Finishing_level_1_and_pressing_next_opens_level_2 () {
		PlayerPrefs.SetInt ("SelectLevel", 1);
		finish (true, 300).next ();
		// These frames let main_menu start and open the level selection, where level 2 is now open
		// and level 3 is still hidden.
		Engine.Run (0.1f);
		GameObject[] buttons = Engine.Find<level_selection> ().level_btn;
		Assert.True (buttons [1].activeInHierarchy && buttons [1].GetComponent<Button> ().interactable);
		Assert.False (buttons [2].activeSelf);
	}
}

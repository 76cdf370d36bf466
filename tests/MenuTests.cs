/*
 * Tests for the main_menu scene: the banner and the return by next, the rewarded video's pay, the
 * taxi shop, level unlocking, and the level pick that shows ads and loads game_play. Each test
 * sets PlayerPrefs and ad flags before open, so the scripts read them on their first frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void Main_menu_creates_the_banner_and_opens_the_level_selection_after_next () {
		open ("main_menu");
		Assert.NotNull (main_UI.adView);
		Assert.False (Engine.Find<level_selection> ().gameObject.activeSelf);

		main_UI.isFromNext = true;
		// Opening again builds a new scene; with isFromNext set, the menu shows level_section and
		// clears the flag.
		open ("main_menu");
		Assert.True (Engine.Find<level_selection> ().gameObject.activeInHierarchy);
		Assert.False (main_UI.isFromNext);
	}

	[Theory]
	[InlineData (ShowResult.Finished, "700")]
	[InlineData (ShowResult.Skipped, "200")]
	public void Rewarded_video_pays_500_only_when_watched_to_the_end (ShowResult result, string cash) {
		PlayerPrefs.SetInt ("TotalCash", 200);
		open ("main_menu");
		Advertisement.result = result;
		AdManager ads = Engine.Find<AdManager> ();
		ads.ShowAd ();
		Assert.Equal (cash, PlayerPrefs.GetInt ("TotalCash").ToString ());
		Assert.All (ads.cash_text, label => Assert.Equal (cash, text (label)));
	}

	[Fact]
	public void Shop_shows_a_locked_taxi_warns_for_2_seconds_when_cash_is_short_and_sells_it_for_exactly_its_price () {
		// This is one short of the 1500 price of taxi 1.
		PlayerPrefs.SetInt ("TotalCash", 1499);
		open ("main_menu");
		gun_selection shop = Engine.Find<gun_selection> ();
		shop.next_gun ();
		Assert.Equal (new [] { false, true, false, false, false, false }, shop.guns.Select (g => g.activeSelf));
		Assert.Equal ("1500", text (shop.cashBarText));
		Assert.True (shop.buyBtn.activeSelf);
		Assert.False (shop.select.activeSelf);
		// Browsing selects the taxi even before it is owned.
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectTaxi"));

		shop.buy_Gun ();
		Assert.True (shop.not_enough_cash.activeSelf);
		// The warning is still up at 1.9 s and gone by 2.1 s, and no cash is taken.
		Engine.Run (1.9f);
		Assert.True (shop.not_enough_cash.activeSelf);
		Engine.Run (0.2f);
		Assert.False (shop.not_enough_cash.activeSelf);
		Assert.Equal (1499, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockTaxi2"));

		PlayerPrefs.SetInt ("TotalCash", 1500);
		shop.buy_Gun ();
		Assert.All (shop.total_cash, label => Assert.Equal ("0", text (label)));
		// Unlock keys count taxis from 1: guns [1] is UnlockTaxi2, just as guns [2] is UnlockTaxi3
		// in the next test.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockTaxi2"));
		Assert.True (shop.select.activeSelf);
		Assert.False (shop.buyBtn.activeSelf);
	}

	[Fact]
	public void Shop_shows_select_for_an_owned_taxi_and_stops_at_both_ends () {
		PlayerPrefs.SetInt ("UnlockTaxi3", 1);
		open ("main_menu");
		gun_selection shop = Engine.Find<gun_selection> ();
		shop.next_gun ();
		shop.next_gun ();
		Assert.True (shop.select.activeSelf);
		Assert.False (shop.cashBar.activeSelf);
		Assert.False (shop.buyBtn.activeSelf);

		// Two presses and then four more reach the last of six taxis, guns [5], where next stops
		// being interactable; five presses back reach guns [0] and disable back.
		for (int i = 0; i < 4; i++) shop.next_gun ();
		Assert.True (shop.guns [5].activeSelf);
		Assert.False (shop.next_btn.GetComponent<Button> ().interactable);
		shop.back_gun ();
		Assert.True (shop.next_btn.GetComponent<Button> ().interactable);
		for (int i = 0; i < 5; i++) shop.back_gun ();
		Assert.True (shop.guns [0].activeSelf);
		Assert.False (shop.back_btn.GetComponent<Button> ().interactable);
	}

	[Theory]
	[InlineData (1, 1)]
	[InlineData (0, 0)]
	public void Shop_opens_the_level_selection_with_a_click_only_when_sound_is_1 (int sound, int plays) {
		PlayerPrefs.SetInt ("Sound", sound);
		open ("main_menu");
		gun_selection shop = Engine.Find<gun_selection> ();
		shop.got_to_next ();
		Assert.True (shop.level_section.activeInHierarchy);
		Assert.Equal (plays, shop.click.plays);
	}

	[Fact]
	public void Level_selection_opens_the_first_level_to_a_new_player_and_all_ten_after_the_last () {
		main_UI.isFromNext = true;
		open ("main_menu");
		// level_section is inactive when the first frame picks the scripts to start, so
		// level_selection only starts on this second frame.
		Engine.Frame ();
		level_selection levels = Engine.Find<level_selection> ();
		// A new player has HighestLevel 0: level 1 is open, while level 2's button is hidden and
		// btns [1] is shown in its place.
		Assert.True (levels.level_btn [0].GetComponent<Button> ().interactable);
		Assert.False (levels.btns [0].activeSelf);
		Assert.False (levels.level_btn [1].activeSelf);
		Assert.True (levels.btns [1].activeSelf);

		PlayerPrefs.SetInt ("HighestLevel", 10);
		main_UI.isFromNext = true;
		open ("main_menu");
		Engine.Frame ();
		levels = Engine.Find<level_selection> ();
		Assert.All (levels.level_btn, b => Assert.True (b.activeSelf && b.GetComponent<Button> ().interactable));
		Assert.All (levels.btns, b => Assert.False (b.activeSelf));
	}

	[Theory]
	[InlineData (true, "Unity Ads: video video, full screen")]
	[InlineData (false, "Audience Network: interstitial interstitial_placement, full screen")]
	public void Level_select_shows_loading_and_ads_then_loads_game_play_2_seconds_later (bool video_ready, string ad) {
		PlayerPrefs.SetInt ("HighestLevel", 2);
		main_UI.isFromNext = true;
		open ("main_menu");
		// This 0.6 s wait before the pick is what the last test leaves out, and there no
		// interstitial shows.
		Engine.Run (0.6f);
		Advertisement.ready = video_ready;
		level_selection levels = Engine.Find<level_selection> ();
		levels.level_select (3);
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectLevel"));
		Assert.True (levels.loading.activeInHierarchy);
		// The banner shows at TOP first, then a ready Unity Ads video, or else the Audience
		// Network interstitial.
		Assert.Equal (new [] { "Audience Network: banner banner_placement at TOP", ad }, AdLog.shown);
		// game_play loads between 1.9 s and 2.1 s after the pick.
		Engine.Run (1.9f);
		Assert.Equal ("main_menu", Engine.scene);
		Engine.Run (0.2f);
		Assert.Equal ("game_play", Engine.scene);
	}

	[Fact]
	public void A_level_pick_before_the_interstitial_loads_shows_no_interstitial_and_still_loads_game_play () {
		main_UI.isFromNext = true;
		open ("main_menu");
		Engine.Find<level_selection> ().level_select (1);
		Assert.Equal (new [] { "Audience Network: banner banner_placement at TOP" }, AdLog.shown);
		Engine.Run (2.1f);
		Assert.Equal ("game_play", Engine.scene);
	}
}

using UnityEngine;

using AudienceNetwork;

/// <summary>
/// Main menu: holds the ad placement ids, creates the banner that level selection shows, and
/// opens the level selection when the player comes back by "next" on the results screen.
/// </summary>
public class main_UI : MonoBehaviour {
	// Placeholder placement ids: the stand-in ad networks reach no server.
	public static string InterstitialId = "interstitial_placement";
	public static string BannerId = "banner_placement";

	public static AdView adView;

	public static bool isFromNext;

	public GameObject level_section;

	void Start () {
		adView = new AdView (BannerId, AdSize.BANNER_HEIGHT_50);
		adView.Register (this.gameObject);
		adView.LoadAd ();

		if (isFromNext) {
			isFromNext = false;
			level_section.SetActive (true);
		}
	}
}

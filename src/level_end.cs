/*
 * Runs the result screen: it opens an Audience Network banner and interstitial, then reads the
 * static outcome left by level_handeling to show the complete or fail panel. On completion it
 * raises HighestLevel where needed and adds the level's i_score to the saved TotalCash. One
 * full-screen ad is then shown, and each navigation button disposes the banner before loading its
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

using AudienceNetwork;
using Heyzap;

public class level_end : MonoBehaviour {
	public GameObject level_complete;
	public GameObject level_fail;
	public GameObject score_text;

	public GameObject total_cash;

	private InterstitialAd interstitialAd;

	public AdView banner_view;

	public AudioSource click;

	private int sl;
	private int sm;

	private int hl;
	private int hm;

	private int i_total;

	void Start () {
		banner_view = new AdView (main_UI.BannerId, AdSize.BANNER_HEIGHT_50);
		banner_view.Register (this.gameObject);
		banner_view.Show (AdPosition.BOTTOM);
		banner_view.LoadAd ();

		interstitialAd = new InterstitialAd (main_UI.InterstitialId);
		interstitialAd.Register (this.gameObject);
		interstitialAd.LoadAd ();
		
		total_cash.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		// Example: with 1000 saved, level 3's score of 500 gives 1500, which is shown and stored.
		if(n_level_handeling.level_handeling.is_complete == true){
			level_complete.SetActive(true);
			level_fail.SetActive(false);
			unlock();
			score_text.GetComponent<Text>().text = "Score : " + n_level_handeling.level_handeling.i_score.ToString();
			i_total = PlayerPrefs.GetInt ("TotalCash") + n_level_handeling.level_handeling.i_score;
			total_cash.GetComponent<Text> ().text = i_total.ToString ();
			PlayerPrefs.SetInt ("TotalCash", i_total);
		}else{
			level_complete.SetActive(false);
			level_fail.SetActive(true);
		}

		// Heyzap goes first, then a Unity Ads video, and only when neither is ready the Audience
		// Network interstitial, whose load was requested just above.
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ("video");
		} else {
			interstitialAd.Show ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void next(){
		// The banner is disposed before the scene changes, in next, retry and menu alike.
		banner_view.Dispose ();
		click_sound ();
		main_UI.isFromNext = true;
		SceneManager.LoadScene ("main_menu");
	}

	public void retry(){
		banner_view.Dispose ();
		click_sound ();
		SceneManager.LoadScene ("game_play");
	}

	public void menu(){
		banner_view.Dispose ();
		click_sound ();
		SceneManager.LoadScene ("main_menu");
	}

	public void click_sound(){
		if(PlayerPrefs.GetInt("Sound") == 1){
			click.Play ();
		}
	}

	public void unlock(){
		sl = PlayerPrefs.GetInt ("SelectLevel");

		hl = PlayerPrefs.GetInt ("HighestLevel");


		// HighestLevel only grows: with 2 saved, finishing level 3 stores 3, while replaying level
		// 1 leaves 2.
		if(sl >= (hl + 1)){
			PlayerPrefs.SetInt ("HighestLevel",sl);
		}
		
	}
}

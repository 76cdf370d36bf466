using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using AudienceNetwork;

public class level_selection : MonoBehaviour {
	public GameObject[] level_btn;
	public GameObject[] btns;

	public GameObject loading;

	private int hl;

	private InterstitialAd interstitialAd;

	void Start () {
		
		StartCoroutine (ini_add());
		set_btn ();

	}


	void Update () {
		
	}

	IEnumerator ini_add(){
		yield return new WaitForSeconds (0.5f);
		interstitialAd = new InterstitialAd(main_UI.InterstitialId);
		interstitialAd.Register(this.gameObject);
		interstitialAd.LoadAd();
	}



	/// <summary>
	/// Enables the buttons up to the level after HighestLevel and hides their lock overlays; later
	/// level buttons are hidden.
	/// </summary>
	public void set_btn(){
		for (int i = 0; i < level_btn.Length; i++) {
			level_btn [i].GetComponent<Button> ().interactable = false;
		}
		for (int i = 0; i < btns.Length; i++) {
			btns [i].GetComponent<Button> ().interactable = false;
			btns [i].SetActive (true);
		}
		hl = PlayerPrefs.GetInt ("HighestLevel");

		// HighestLevel counts the levels finished, so the next one opens too, up to the last button.
		for(int i = 0; i <= hl && i < level_btn.Length; i ++){
			level_btn[i].GetComponent<Button>().interactable = true;
			btns [i].SetActive (false);
		}
		for(int i = hl + 1; i < level_btn.Length;i ++){
			level_btn [i].SetActive (false);
		}
	}

	public void level_select(int level_no){
		if (level_no == 1) {
			PlayerPrefs.SetInt ("SelectLevel", level_no);
			loading.SetActive(true);

		} else {
			PlayerPrefs.SetInt ("SelectLevel", level_no);
			loading.SetActive(true);

		}
		// Assumes main_UI.adView already exists from the main menu.
		main_UI.adView.Show (AdPosition.TOP);
		StartCoroutine (loadNext ());
		if(Advertisement.IsReady()){
			Advertisement.Show("video");
		}else if(interstitialAd != null){
			// interstitialAd is created 0.5 seconds after Start, so a pick before then shows no ad.
			interstitialAd.Show();
		}
	}

	/// <summary>
	/// Waits 2 seconds so the loading screen and the ad can show before game_play loads.
	/// </summary>
	IEnumerator loadNext(){
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel ("game_play");
	}

}

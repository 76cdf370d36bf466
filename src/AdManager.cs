/*
 * Shows a rewarded video ad and, when the player watches it to the end, adds 500 to the saved
 * TotalCash and writes the new total into every object in cash_text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {
	public GameObject[] cash_text;

	private int i_cash;

	private string zone = "rewardedVideo";

	void Awake(){
		i_cash = 0;
		zone = "rewardedVideo";
	}

	public void ShowAd(){
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show (zone, options);

	}

	private void AdCallbackhandler (ShowResult result){
		switch (result) {
			case ShowResult.Finished:

				// A stored total of 1200 becomes 1700; skipped or failed views leave the cash
				// unchanged.
				i_cash = PlayerPrefs.GetInt ("TotalCash") + 500;
				PlayerPrefs.SetInt ("TotalCash", i_cash);

				for (int i = 0; i < cash_text.Length; i++) {
					cash_text [i].GetComponent<Text> ().text = i_cash.ToString ();
				}

				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
		}
	}
}

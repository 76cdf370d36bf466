/*
 * Runs the vehicle picker: one object in guns is shown at a time, next and back step gun_counter
 * through them, and each step saves the index as SelectTaxi and shows either the select control or
 * a price with a buy button. Indices 1 to 5 have prices and UnlockTaxi2 to UnlockTaxi6 flags in
 * PlayerPrefs, and index 0 has no price. Buying checks and debits TotalCash, sets the flag and
 * refreshes every total_cash label, while a shortfall shows a warning for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gun_selection : MonoBehaviour {

	public GameObject[] guns;
	public GameObject[] total_cash;
	public GameObject next_btn;
	public GameObject back_btn;
	public GameObject loading;
	public GameObject select;
	public GameObject level_section;
	public GameObject car_selection_pannel;

	public AudioSource click;
	public GameObject cashBar;
	public GameObject cashBarText;
	public GameObject buyBtn;

	public GameObject not_enough_cash;

	/// <summary>
	/// Static and shared by every instance; Start resets it to 0, so the picker always opens on the
	/// first vehicle.
	/// </summary>
	public static int gun_counter = 0;
	/// <summary>
	/// Price of the vehicle on show, set only while that vehicle is still locked.
	/// </summary>
	private int coin_value;

	void Start () {
		not_enough_cash.SetActive (false);

		for (int i = 0; i < total_cash.Length;i++) {
			// GetInt returns 0 for a key never set, so a new player sees 0.
			total_cash [i].GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		}
		coin_value = 0;
		gun_counter = 0;
		for (int i = 0; i < guns.Length;i++) {
			guns [i].SetActive (false);
		}

		// Needs at least one entry in guns. Back starts disabled because index 0 is the first, and
		// the price and buy UI stay hidden since vehicle 0 has no price.
		guns [gun_counter].SetActive (true);
		back_btn.GetComponent<Button>().interactable = false;
		cashBar.SetActive(false);
		buyBtn.SetActive(false);
		Invoke ("Adini",1.0f);
		// Saving 0 keeps SelectTaxi in step with the vehicle shown; level_handeling reads it to
		// choose which vehicle to place.
		PlayerPrefs.SetInt ("SelectTaxi", 0);

	}

	void Adini(){

	}

	
	void Update () {
		
	}

	public void next_gun(){
		click_sound ();
		// Clamped at the last index, so pressing next there redraws the same vehicle.
		if(gun_counter < guns.Length - 1){
			gun_counter ++;
		}
		// All are hidden first so exactly one stays active.
		for(int i = 0;i < guns.Length;i ++){
			guns[i].SetActive(false);
		}
		guns [gun_counter].SetActive (true);
		PlayerPrefs.SetInt ("SelectTaxi",gun_counter);

		// Each index maps to an UnlockTaxi key one higher and a fixed price: index 1 is
		// UnlockTaxi2 at 1500, then 3000, 5000 and 7000, up to 10000 for index 5. A flag of 0, or
		// an absent key, means locked, and any other value shows select.
		if(gun_counter == 1){
			if(PlayerPrefs.GetInt("UnlockTaxi2") == 0){
				coin_value = 1500;
				cashBar.SetActive(true);
				select.SetActive(false);
				cashBarText.GetComponent<Text>().text = coin_value.ToString();
				buyBtn.SetActive(true);
			}else{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}
		}else if(gun_counter == 2){
			if(PlayerPrefs.GetInt("UnlockTaxi3") == 0){
				coin_value = 3000;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString();
				buyBtn.SetActive(true);
				select.SetActive(false);
			}else{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}else if(gun_counter == 3){
			if(PlayerPrefs.GetInt("UnlockTaxi4") == 0){
				coin_value = 5000;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString();
				buyBtn.SetActive(true);
				select.SetActive(false);
			}else{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}else if(gun_counter == 4){
			if(PlayerPrefs.GetInt("UnlockTaxi5") == 0){
				coin_value = 7000;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString();
				buyBtn.SetActive(true);
				select.SetActive(false);
			}else{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}else if(gun_counter == 5){
			if(PlayerPrefs.GetInt("UnlockTaxi6") == 0){
				coin_value = 10000;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString();
				buyBtn.SetActive(true);
				select.SetActive(false);
			}else{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}

		// With six vehicles, reaching index 5 disables next; back_gun turns it on again.
		if(gun_counter == guns.Length - 1){
			next_btn.GetComponent<Button>().interactable = false;
		}

		// Here index 1 can only be reached from 0, which is where back was disabled.
		if(gun_counter == 1){
			back_btn.GetComponent<Button>().interactable = true;
		}
	}

	public void back_gun(){
		click_sound ();
		// Floor at 0, mirroring the clamp in next_gun.
		if(gun_counter >= 1){
			gun_counter--;
		}
		for(int i = 0;i < guns.Length;i ++){
			guns[i].SetActive(false);
		}
		guns [gun_counter].SetActive (true);
		PlayerPrefs.SetInt ("SelectTaxi",gun_counter);

		// Index 0 carries no price, so it always shows select.
		if (gun_counter == 0) {
			cashBar.SetActive (false);
			buyBtn.SetActive (false);
			select.SetActive (true);
		} else if (gun_counter == 1) {
			if (PlayerPrefs.GetInt ("UnlockTaxi2") == 0) {
				coin_value = 1500;
				cashBar.SetActive (true);
				cashBarText.GetComponent<Text> ().text = coin_value.ToString ();
				buyBtn.SetActive (true);
				select.SetActive (false);
			} else {
				cashBar.SetActive (false);
				buyBtn.SetActive (false);
				select.SetActive (true);
			}
		} else if (gun_counter == 2) {
			if (PlayerPrefs.GetInt ("UnlockTaxi3") == 0) {
				coin_value = 3000;
				cashBar.SetActive (true);
				cashBarText.GetComponent<Text> ().text = coin_value.ToString ();
				buyBtn.SetActive (true);
				select.SetActive (false);
			} else {
				cashBar.SetActive (false);
				buyBtn.SetActive (false);
				select.SetActive (true);
			}

		} else if (gun_counter == 3) {
			if (PlayerPrefs.GetInt ("UnlockTaxi4") == 0) {
				coin_value = 5000;
				cashBar.SetActive (true);
				cashBarText.GetComponent<Text> ().text = coin_value.ToString ();
				buyBtn.SetActive (true);
				select.SetActive (false);
			} else {
				cashBar.SetActive (false);
				buyBtn.SetActive (false);
				select.SetActive (true);
			}

		} else if (gun_counter == 4) {
			if (PlayerPrefs.GetInt ("UnlockTaxi5") == 0) {
				coin_value = 7000;
				cashBar.SetActive (true);
				cashBarText.GetComponent<Text> ().text = coin_value.ToString ();
				buyBtn.SetActive (true);
				select.SetActive (false);
			} else {
				cashBar.SetActive (false);
				buyBtn.SetActive (false);
				select.SetActive (true);
			}

		} else if (gun_counter == 5) {
			if (PlayerPrefs.GetInt ("UnlockTaxi6") == 0) {
				coin_value = 10000;
				cashBar.SetActive (true);
				cashBarText.GetComponent<Text> ().text = coin_value.ToString ();
				buyBtn.SetActive (true);
				select.SetActive (false);
			} else {
				cashBar.SetActive (false);
				buyBtn.SetActive (false);
				select.SetActive (true);
			}

		}

		// Stepping back from the last index lands on Length - 2, the one place where next was
		// disabled.
		if(gun_counter == guns.Length - 2){
			next_btn.GetComponent<Button>().interactable = true;
		}

		// Back is turned off again at the first vehicle.
		if(gun_counter == 0){
			back_btn.GetComponent<Button>().interactable = false;
		}
	}

	public void buy_Gun(){
		click_sound ();
		// Buys only when the vehicle's flag is still 0; for an owned vehicle or index 0 the call
		// does nothing beyond the click. Cash must be at least the price: with 3000 saved, index 2
		// (3000) succeeds and leaves 0, while index 3 (5000) shows not_enough_cash.
		if(gun_counter == 1){
			if(PlayerPrefs.GetInt("UnlockTaxi2") == 0){
				coin_value = 1500;
				if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
					purchase_gun (coin_value);
					// The flag is written after the debit, and select is shown so the player can
					// choose the new vehicle at once.
					PlayerPrefs.SetInt ("UnlockTaxi2",1);
					select.SetActive (true);
				}else{
					not_enough_cash.SetActive (true);
					// RemoveCashImage hides the warning after 2 seconds; repeated taps each
					// schedule their own hide.
					Invoke ("RemoveCashImage", 2.0f);
				}
			}

		}else if(gun_counter == 2){
			if(PlayerPrefs.GetInt("UnlockTaxi3") == 0){
				coin_value = 3000;
				if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
					purchase_gun (coin_value);
					PlayerPrefs.SetInt ("UnlockTaxi3",1);
					select.SetActive (true);
				}else{
					not_enough_cash.SetActive (true);
					Invoke ("RemoveCashImage", 2.0f);
				}
			}

		}else if(gun_counter == 3){
			if(PlayerPrefs.GetInt("UnlockTaxi4") == 0){
				coin_value = 5000;
				if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
					purchase_gun (coin_value);
					PlayerPrefs.SetInt ("UnlockTaxi4",1);
					select.SetActive (true);
				}else{
					not_enough_cash.SetActive (true);
					Invoke ("RemoveCashImage", 2.0f);
				}
			}

		}else if(gun_counter == 4){
			if(PlayerPrefs.GetInt("UnlockTaxi5") == 0){
				coin_value = 7000;
				if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
					purchase_gun (coin_value);
					PlayerPrefs.SetInt ("UnlockTaxi5",1);
					select.SetActive (true);
				}else{
					not_enough_cash.SetActive (true);
					Invoke ("RemoveCashImage", 2.0f);
				}
			}

		}else if(gun_counter == 5){
			if(PlayerPrefs.GetInt("UnlockTaxi6") == 0){
				coin_value = 10000;
				if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
					purchase_gun (coin_value);
					PlayerPrefs.SetInt ("UnlockTaxi6",1);
					select.SetActive (true);
				}else{
					not_enough_cash.SetActive (true);
					Invoke ("RemoveCashImage", 2.0f);
				}
			}

		}
	}

	void RemoveCashImage(){
		not_enough_cash.SetActive (false);
	}

	/// <summary>
	/// Subtracts red_coin from TotalCash and refreshes each label from the stored value; callers
	/// check the balance before calling.
	/// </summary>
	void purchase_gun(int red_coin){
		click_sound ();
		cashBar.SetActive (false);
		buyBtn.SetActive (false);
		PlayerPrefs.SetInt ("TotalCash",PlayerPrefs.GetInt("TotalCash") - red_coin);
		for (int i = 0; i < total_cash.Length;i++) {
			total_cash [i].GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		}
	}

	/// <summary>
	/// Activates both panels; nothing here loads a scene.
	/// </summary>
	public void got_to_next(){
		click_sound ();
		level_section.SetActive (true);
		car_selection_pannel.SetActive (true);

	}

	void LoadNext(){
		SceneManager.LoadScene ("game_play");
	}

	/// <summary>
	/// Plays only when the Sound setting is exactly 1, so an unset key means silence.
	/// </summary>
	public void click_sound(){
		if(PlayerPrefs.GetInt("Sound") == 1){
			click.Play ();
		}
	}
}

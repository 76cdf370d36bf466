/*
 * Sets up and times one level. Start hides every level and vehicle, activates the level saved as
 * SelectLevel, places the vehicle saved as SelectTaxi at that level's spawn, and loads the level's
 * time limit, score, checkpoint count, scenery textures and instruction text. The instruction
 * types out one letter at a time and then an OK button appears; pressing it sets is_time, and
 * Update counts down and loads level_end once time runs out. The static fields hold the run's
 * state for other scripts, such as level_end reading is_complete and i_score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

namespace n_level_handeling {
	public class level_handeling : MonoBehaviour {
		public GameObject[] vehicle;
		public GameObject[] snow;
		public GameObject[] rain;
		public GameObject[] jungle_vehicle_position;
		public GameObject[] levels;
		public GameObject chk_point;
		private int i_level;
		private int video;

		[HideInInspector]
		public static bool is_complete;

		[HideInInspector]
		public static bool is_time;

		/// <summary>
		/// Seconds left; Start sets it to 100 before the per-level table overrides it.
		/// </summary>
		public static float i_time;
		public static float i_damage;
		private float tot_time;
		/// <summary>
		/// Checkpoint count shown in t_check_point, left at 0 unless the level sets one.
		/// </summary>
		public static float i_check_point;
		public static int i_score;

		private float i_val;
		private bool is_stop;

		public Texture snow_road_textrue;
		public Texture road_texture;
		public Texture snow_grass_texture;
		public Texture grass_texture;
		public Texture off_road_texture;
		public Texture mountain_texture;
		public Texture snow_mountain;

		public Material rend;
		public Material mat_grass;
		public Material mat_off_road;
		public Material mat_moun;

		public int chk_level;

		private string zone = "rewardedVideo";


		public GameObject ok_btn;
		private string str = "Obsario";
		private string str2;
		/// <summary>
		/// Number of letters of str already shown, starting at 0.
		/// </summary>
		private int str_l;


		void Start () {
			is_complete = false;
			is_time = false;
			is_stop = false;
			chk_point.SetActive (false);
			for (int i = 0; i < vehicle.Length; i++) {
				vehicle [i].SetActive (false);
			}

			Time.timeScale = 1.0f;
			zone = "rewardedVideo";
			i_time = 100.0f;
			i_damage = 1.0f;
			i_check_point = 0.0f;

			for (int i = 0; i < levels.Length; i++) {
				levels [i].SetActive (false);
			}

			i_level = PlayerPrefs.GetInt ("SelectLevel");
			// SelectLevel is 1-based, so level 1 uses levels[0] and jungle_vehicle_position[0]; 0
			// or a value above levels.Length indexes out of range. SelectTaxi must likewise be a
			// valid index into vehicle, rain and snow.
			levels [i_level - 1].SetActive (true);
			vehicle[PlayerPrefs.GetInt ("SelectTaxi")].transform.position = jungle_vehicle_position [i_level - 1].transform.position;
			vehicle[PlayerPrefs.GetInt ("SelectTaxi")].transform.rotation = jungle_vehicle_position [i_level - 1].transform.rotation;
			vehicle[PlayerPrefs.GetInt ("SelectTaxi")].SetActive (true);

			// Each level fixes a time limit, a scenery set (0 the normal textures with rain, 1 the
			// snow set), an instruction and a score; levels 3, 7, 8 and 9 also set checkpoints.
			// Level 3, for instance, gives 100 seconds, 25 checkpoints and 500 points.
			if (i_level == 1) {
				i_time = 160.0f;
				change_texture (0);
				str = "You Have To Reach Market Before Time";
				i_score = 300;

			} else if (i_level == 2) {
				i_time = 90.0f;
				change_texture (1);
				str = "Test Skills Avoid From Hurdle And Reach At Destination";
				i_score = 400;
			} else if (i_level == 3) {
				chk_point.SetActive (true);
				i_time = 100.0f;
				change_texture (0);
				i_check_point = 25.0f;
				i_score = 500;
				str = "Pass Through All Checkpoint To Reach At Destination";
			} else if (i_level == 4) {
				i_time = 140.0f;
				change_texture (1);
				str = "Test Skills Avoid From Hurdle And Reach At Destination";
				i_score = 600;
			} else if (i_level == 5) {
				i_time = 65.0f;
				change_texture (1);
				str = "Drive Fast On Road And Reach At Destination before Time";
				i_score = 700;
			} else if (i_level == 6) {
				i_time = 130.0f;
				change_texture (0);
				str = "Pick Passenger From Road And Drop Him To His Destination";
				i_score = 800;
			} else if (i_level == 7) {
				i_time = 160.0f;
				i_check_point = 40.0f;
				change_texture (1);
				str = "Pass Through All Checkpoint To Reach At Destination";
				i_score = 900;
			
			} else if (i_level == 8) {
				i_time = 240.0f;
				i_check_point = 5.0f;
				change_texture (0);
				str = "Drive Fast On Road And Reach At Destination before Time";
				i_score = 1000;
			} else if (i_level == 9) {
				i_time = 270.0f;
				i_check_point = 5.0f;
				change_texture (1);
				str = "Test Skills Avoid From Hurdle And Reach At Destination";
				i_score = 1100;
			} else if (i_level == 10) {
				i_time = 360.0f;
				change_texture (0);
				str = "Drive Fast On Road And Reach At Destination before Time";
				i_score = 1200;
			}

			// The label is optional; without it the count is simply not shown.
			if(GameObject.Find("t_check_point")){
				GameObject.Find ("t_check_point").GetComponent<Text> ().text = i_check_point.ToString();
			}

			showString();
		}



		void Update () {
			// The countdown runs only once OK is pressed.
			if(is_time){
				// Counts down until i_time drops below 0; is_stop then keeps the timer from
				// running again while level_end loads.
				if(i_time >= 0.0f & !is_stop){
					i_time -= Time.deltaTime;
					// The display is truncated, so 12.7 seconds shows as 12.
					i_val = (int)i_time;
					GameObject.Find("t_time").GetComponent<Text> ().text = i_val.ToString();
				}else{
					is_stop = true;
					SceneManager.LoadScene ("level_end");
				}
			}
		}

		void showString(){
			// Each call reveals one more letter and reschedules itself 0.1 s later, so a 40-letter
			// message takes about 4 seconds; the call after the last letter schedules showOK 2
			// seconds on.
			if (str_l < str.Length) {
				str_l ++;
				str2 = str.Substring (0, str_l);
				Invoke ("showString", 0.1f);
			} else {
				Invoke ("showOK", 2.0f);
			}
			// The text is written on every call, including the last, which leaves the full message
			// shown.
			if (GameObject.Find ("instruction_text")) {
				GameObject.Find ("instruction_text").GetComponent<Text> ().text = str2;
			}

		}

		void showOK(){
			ok_btn.SetActive (true);
		}

		public void ok(){
			ok_btn.SetActive (false);
			is_time = true;
		}

		void change_texture(int val){
			// These are shared Material assets, so the swap reaches every renderer that uses them.
			// Only the weather object at the selected vehicle's index is turned on, and a val
			// other than 0 or 1 changes nothing.
			if (val == 0) {
				rend.mainTexture = road_texture;
				mat_grass.mainTexture = grass_texture;
				mat_off_road.mainTexture = off_road_texture;
				mat_moun.mainTexture = mountain_texture;
				rain[PlayerPrefs.GetInt ("SelectTaxi")].SetActive (true);
			} else if (val == 1) {
				rend.mainTexture = snow_road_textrue;
				mat_grass.mainTexture = snow_grass_texture;
				mat_off_road.mainTexture = snow_road_textrue;
				mat_moun.mainTexture = snow_mountain;
				snow[PlayerPrefs.GetInt ("SelectTaxi")].SetActive (true);
			}
		}


		public void ShowAd(int val){
			// val is not read; the rewardedVideo zone is shown with no result callback, so nothing
			// is granted here.
			Advertisement.Show (zone);
		}
	}
}

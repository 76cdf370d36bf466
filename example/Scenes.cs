// The editor's scenes, built in code: each object is named after the field it fills (array items
// numbered from 0), and what starts hidden starts inactive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using n_level_handeling;

/// <summary>
/// Scene builders: each method creates a scene's objects, adds the scripts and fills their fields,
/// and register maps scene names to them. Both collections are static and outlive scene loads, and
/// each build rewrites the buttons keys, so they point at the newest scene's buttons.
/// </summary>
public static class Scenes {
	/// <summary>The objects that show as a whole on screen: panels, taxis, levels, weather.</summary>
	public static readonly HashSet<GameObject> panels = new HashSet<GameObject> ();
	/// <summary>The button wired to each press, as "script.method" or "script.method N".</summary>
	public static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject> ();

	/// <summary>
	/// Must run before Engine.Load, whose scenes indexer throws KeyNotFoundException for a name not
	/// added here; the results builder is registered under level_end.
	/// </summary>
	public static void register () {
		Engine.scenes ["main_menu"] = main_menu;
		Engine.scenes ["game_play"] = game_play;
		Engine.scenes ["level_end"] = results;
	}

	/// <summary>
	/// The constructor adds the object to Engine.objects, and a null parent leaves it at the root.
	/// An object built with on false, or placed under an inactive parent, fails every
	/// activeInHierarchy check.
	/// </summary>
	static GameObject obj (string name, GameObject parent = null, bool on = true) {
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent?.transform);
		g.SetActive (on);
		return g;
	}

	static GameObject place (string name, Vector3 position) {
		GameObject g = obj (name);
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// Adding it to panels makes Program.show list the object by its name alone.
	/// </summary>
	static GameObject panel (string name, GameObject parent = null, bool on = true) {
		GameObject g = obj (name, parent, on);
		panels.Add (g);
		return g;
	}

	static GameObject label (string name, GameObject parent = null) {
		GameObject g = obj (name, parent);
		g.AddComponent<Text> ();
		return g;
	}

	/// <summary>
	/// A null press wires no key, and a repeated key keeps the last button.
	/// </summary>
	static GameObject button (string name, string press, GameObject parent, bool on = true) {
		GameObject g = obj (name, parent, on);
		g.AddComponent<Button> ();
		if (press != null) buttons [press] = g;
		return g;
	}

	/// <summary>
	/// Names count from 0: row ("guns", 6, ...) makes guns_0 to guns_5 and passes each index to
	/// make.
	/// </summary>
	static GameObject[] row (string name, int count, Func<string, int, GameObject> make) =>
		Enumerable.Range (0, count).Select (i => make (name + "_" + i, i)).ToArray ();

	static void main_menu () {
		GameObject shop = panel ("car_selection_pannel");
		GameObject levels = panel ("level_section", null, false);
		GameObject[] cash = { label ("total_cash_0", shop), label ("total_cash_1", levels) };
		// AddComponent runs Awake before it returns, so fields set afterwards reach Start in the
		// first frame but not Awake.
		obj ("main_UI").AddComponent<main_UI> ().level_section = levels;
		obj ("AdManager").AddComponent<AdManager> ().cash_text = cash;

		gun_selection shop_script = shop.AddComponent<gun_selection> ();
		shop_script.guns = row ("guns", 6, (name, i) => panel (name, shop));
		shop_script.total_cash = cash;
		shop_script.next_btn = button ("next_btn", "gun_selection.next_gun", shop);
		shop_script.back_btn = button ("back_btn", "gun_selection.back_gun", shop);
		shop_script.select = button ("select", "gun_selection.got_to_next", shop);
		shop_script.cashBar = panel ("cashBar", shop);
		shop_script.cashBarText = label ("cashBarText", shop_script.cashBar);
		shop_script.buyBtn = button ("buyBtn", "gun_selection.buy_Gun", shop);
		shop_script.not_enough_cash = panel ("not_enough_cash", shop, false);
		// It sits under the inactive level_section, so it stays hidden until both are shown;
		// level_selection shares this object.
		shop_script.loading = panel ("loading", levels, false);
		shop_script.level_section = levels;
		shop_script.car_selection_pannel = shop;
		shop_script.click = shop.AddComponent<AudioSource> ();

		level_selection level_script = levels.AddComponent<level_selection> ();
		// Button i is keyed with level number i + 1: level_btn_0 answers
		// "level_selection.level_select 1", and Program parses the trailing number as the int
		// argument.
		level_script.level_btn = row ("level_btn", 10, (name, i) => button (name, "level_selection.level_select " + (i + 1), levels));
		level_script.btns = row ("btns", 10, (name, i) => button (name, null, levels));
		level_script.loading = shop_script.loading;
	}

	static void game_play () {
		level_handeling level = obj ("level_handeling").AddComponent<level_handeling> ();
		level.vehicle = row ("vehicle", 6, (name, i) => panel (name));
		level.snow = row ("snow", 6, (name, i) => panel (name, null, false));
		level.rain = row ("rain", 6, (name, i) => panel (name, null, false));
		level.jungle_vehicle_position = row ("jungle_vehicle_position", 10, (name, i) => {
			GameObject spot = place (name, new Vector3 (100 * i, 0, 10 * i));
			// This unit quaternion turns 0.2 i radians about y: for i = 2, (0, sin 0.2, 0, cos
			// 0.2) gives forward (sin 0.4, 0, cos 0.4).
			spot.transform.rotation = new Quaternion (0, MathF.Sin (0.1f * i), 0, MathF.Cos (0.1f * i));
			return spot;
		});
		level.levels = row ("levels", 10, (name, i) => panel (name));
		level.chk_point = panel ("chk_point");
		// Blank textures and materials.
		foreach (FieldInfo field in typeof (level_handeling).GetFields ()) {
			if (field.FieldType == typeof (Texture)) field.SetValue (level, new Texture ());
			if (field.FieldType == typeof (Material)) field.SetValue (level, new Material ());
		}
		level.ok_btn = button ("ok_btn", "level_handeling.ok", null, false);
		label ("t_time");
		label ("t_check_point");
		label ("instruction_text");

		obj ("arrow").AddComponent<arrow_script> ();
		// FindGameObjectWithTag matches these tags, but only while the object is active.
		place ("pick_point", new Vector3 (10, 0, 0)).tag = "pick_point";
		place ("drop_point", new Vector3 (0, 0, -10)).tag = "drop_point";

		GameObject passenger = obj ("passenger");
		passenger.AddComponent<Animator> ();
		char_walk walk = passenger.AddComponent<char_walk> ();
		walk.char_ = passenger;
		// The single path point is 3 m along x from the origin, where the passenger starts.
		walk.path = new [] { place ("path_0", new Vector3 (3, 0, 0)).transform };
	}

	static void results () {
		level_end results = obj ("level_end").AddComponent<level_end> ();
		results.level_complete = panel ("level_complete");
		results.level_fail = panel ("level_fail");
		results.score_text = label ("score_text");
		results.total_cash = label ("total_cash");
		results.click = results.gameObject.AddComponent<AudioSource> ();
	}
}

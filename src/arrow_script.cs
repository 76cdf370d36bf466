/*
 * Turns this object each frame to face the first object found from a fixed priority list of
 * pick_point and drop_point tags.
 */
using UnityEngine;

public class arrow_script : MonoBehaviour {
	private Transform target;

	void Update () {
		// All pick points are tried before any drop point, and each match calls
		// FindGameObjectWithTag twice, once to test and once to fetch.
		if (GameObject.FindGameObjectWithTag ("pick_point")) {
			target = GameObject.FindGameObjectWithTag ("pick_point").transform;
		} else if (GameObject.FindGameObjectWithTag ("pick_point2")) {
			target = GameObject.FindGameObjectWithTag ("pick_point2").transform;
		} else if (GameObject.FindGameObjectWithTag ("pick_point3")) {
			target = GameObject.FindGameObjectWithTag ("pick_point3").transform;
		} else if (GameObject.FindGameObjectWithTag ("pick_point4")) {
			target = GameObject.FindGameObjectWithTag ("pick_point4").transform;
		}else if (GameObject.FindGameObjectWithTag ("drop_point")) {
			target = GameObject.FindGameObjectWithTag ("drop_point").transform;
		} else if (GameObject.FindGameObjectWithTag ("drop_point2")) {
			target = GameObject.FindGameObjectWithTag ("drop_point2").transform;
		} else if (GameObject.FindGameObjectWithTag ("drop_point3")) {
			target = GameObject.FindGameObjectWithTag ("drop_point3").transform;
		} else if (GameObject.FindGameObjectWithTag ("drop_point4")) {
			target = GameObject.FindGameObjectWithTag ("drop_point4").transform;
		}
		// When no tag matches, target keeps the transform found on an earlier frame, or stays null
		// if none was ever found.
		transform.LookAt (target);
	}
}

/*
 * Moves this object toward path[currentPoint] at speed units per second with char_'s walk
 * animation on.
 */
using UnityEngine;

public class char_walk : MonoBehaviour {
	public GameObject char_;
	public Transform[] path;
	private bool is_chk;

	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float reachDistance = 0.5f;
	[HideInInspector]
	private int currentPoint = 0;

	private bool is_gunshoot;

	void Start(){
		speed = 1.0f;
		is_chk = false;
		char_.GetComponent<Animator> ().SetBool ("is_walk", true);
	}

	void Update(){
		Vector3 dir = path[currentPoint].position - transform.position;
		transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
		// The distance is taken before the move, and is_chk makes the stop run once; speed 0 then
		// holds the object still.
		if(dir.magnitude < reachDistance & !is_chk){
			is_chk = true;
			speed = 0.0f;
			char_.GetComponent<Animator>().SetBool ("is_walk",false);
		}
	}
}

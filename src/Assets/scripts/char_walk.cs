/*
 * Walks this object toward path[currentPoint] each frame at speed units per second. currentPoint
 * is never changed here, so it stays 0. Once within reachDistance, the object stops a single time
 * and turns off is_walk on char_'s Animator.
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
	private int currentPoint;
	private bool is_gunshoot;

	
	// Use this for initialization
	void Start () {
		speed = 1f;
		is_chk=false;
	}
	
	// Update is called once per frame
	void Update () {
		// dir is measured before this frame's move.
		Vector3 dir = path [currentPoint].position - transform.position;
		
		
		// MoveTowards never overshoots the waypoint. For example, speed 1 at 0.02 s per frame
		// moves 0.02 units.
		transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
		
		// is_chk makes the stop run only once.
		if(dir.magnitude<reachDistance & is_chk ==false){
			is_chk = true;
			speed = 0;
			char_.GetComponent<Animator>().SetBool("is_walk",false);
			
		}
	}
}

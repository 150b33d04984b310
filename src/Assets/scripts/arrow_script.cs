/*
 * Each frame, turns this object to face one tagged target. All pick-up tags are checked before any
 * drop tag, in a fixed order, and the first one found is used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class arrow_script : MonoBehaviour {

	
	private Transform target;

	// Update is called once per frame
	void Update () {
		
		
		// The order sets priority. For example, with pick_point3 and drop_point both present, the
		// arrow faces pick_point3. Each matching tag is searched twice, once to test it and once
		// to fetch it.
		if(GameObject.FindGameObjectWithTag("pick_point")){
			target = GameObject.FindGameObjectWithTag("pick_point").transform;
		}
		else if(GameObject.FindGameObjectWithTag("pick_point2")){
			target = GameObject.FindGameObjectWithTag("pick_point2").transform;
		}
		else if(GameObject.FindGameObjectWithTag("pick_point3")){
			target = GameObject.FindGameObjectWithTag("pick_point3").transform;
		}
		else if(GameObject.FindGameObjectWithTag("pick_point4")){
			target = GameObject.FindGameObjectWithTag("pick_point4").transform;
		}
		else if(GameObject.FindGameObjectWithTag("drop_point")){
			target = GameObject.FindGameObjectWithTag("drop_point").transform;
		}
		else if(GameObject.FindGameObjectWithTag("drop_point2")){
			target = GameObject.FindGameObjectWithTag("drop_point2").transform;
		}
		else if(GameObject.FindGameObjectWithTag("drop_point3")){
			target = GameObject.FindGameObjectWithTag("drop_point3").transform;
		}
		else if(GameObject.FindGameObjectWithTag("drop_point4")){
			target = GameObject.FindGameObjectWithTag("drop_point4").transform;
		}
			
		// When no tag matches this frame, target keeps whatever it held from an earlier frame.
		transform.LookAt( target );
	}
}

using UnityEngine;

public class cut_scene_end : MonoBehaviour {

	// the taxi of the cut scene has reached its end: level_handeling shows the playable taxi
	void OnTriggerEnter(Collider other){
		n_level_handeling.level_handeling.is_reached = true;
	}
}

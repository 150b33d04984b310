/*
 * Runs a staged taxi-job sequence on the player's vehicle: trigger colliders tagged pick_point to
 * pick_point4 and drop_point to drop_point4 start a stop, and chained Invoke calls play the
 * boarding or alighting steps before driving resumes. The integer i_level picks which set of
 * Inspector-assigned scene objects each step touches; levels 1–2 carry one passenger, 3–5 two, 6–8
 * three and 9–10 four. Every pickup or drop stop begins with taxi_stop_common and its delayed
 * chain ends in taxi_start_common, so the vehicle stays frozen and the HUD hidden for the whole
 * chain. The last drop of a level pays through add_cash, which keeps the running total in
 * PlayerPrefs and nearly freezes time until ok is called, and below level 10 it then activates the
 * next entry of level. Fuel, food and rate-us stops also slow time and disable the KGFMapSystem on
 * the map chosen by the saved SelectTaxi index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {

	/// <summary>
	/// Object whose Rigidbody is made kinematic for every stop and released afterwards; without a
	/// Rigidbody, GetComponent returns null and both taxi_stop_common and taxi_start_common throw.
	/// </summary>
	public GameObject vehicle;
	/// <summary>
	/// Indexed by PlayerPrefs "SelectTaxi", which reads as 0 when never saved, so it needs an entry
	/// carrying a KGFMapSystem for every value that key can hold.
	/// </summary>
	public GameObject[] kgf_map;
	/// <summary>
	/// Per-level root objects indexed by i_level - 1: Update shows level[0] once and each level
	/// change shows level[i_level - 1], so reaching i_level 10 reads level[9] and needs at least
	/// ten entries.
	/// </summary>
	public GameObject[] level;
	/// <summary>
	/// Current level, 1 to 10; every trigger and delayed step branches on it. Start resets it to 1
	/// whatever the Inspector holds, and a value outside 1–10 matches no branch anywhere.
	/// </summary>
	public int i_level;

	/// <summary>
	/// Level 1 set: pickup trigger, drop trigger revealed after pickup, the taxi object shown with
	/// door animations at each end, the passenger who walks to the car (needs char_walk and
	/// Animator) and the passenger who steps out at the drop.
	/// </summary>
	public GameObject l1_pickpoint;
	public GameObject l1_drop_point;
	public GameObject l1_pick_taxi;
	public GameObject l1_drop_taxi;
	public GameObject l1_char_sit;
	public GameObject l1_char_drop;

	/// <summary>
	/// Level 2 uses the same single-passenger layout as level 1.
	/// </summary>
	public GameObject l2_pickpoint;
	public GameObject l2_drop_point;
	public GameObject l2_pick_taxi;
	public GameObject l2_drop_taxi;
	public GameObject l2_char_sit;
	public GameObject l2_char_drop;

	/// <summary>
	/// Levels 3–5 carry two passengers: suffix 1 is picked up, its handler reveals pickup 2, whose
	/// handler reveals drop 1, which reveals drop 2; each later point is activated by the trigger
	/// before it.
	/// </summary>
	public GameObject l3_pickpoint1;
	public GameObject l3_pickpoint2;
	public GameObject l3_drop_point1;
	public GameObject l3_drop_point2;
	public GameObject l3_pick_taxi1;
	public GameObject l3_pick_taxi2;
	public GameObject l3_drop_taxi1;
	public GameObject l3_drop_taxi2;
	public GameObject l3_char_sit1;
	public GameObject l3_char_sit2;
	public GameObject l3_char_drop1;
	public GameObject l3_char_drop2;

	public GameObject l4_pickpoint1;
	public GameObject l4_pickpoint2;
	public GameObject l4_drop_point1;
	public GameObject l4_drop_point2;
	public GameObject l4_pick_taxi1;
	public GameObject l4_pick_taxi2;
	public GameObject l4_drop_taxi1;
	public GameObject l4_drop_taxi2;
	public GameObject l4_char_sit1;
	public GameObject l4_char_sit2;
	public GameObject l4_char_drop1;
	public GameObject l4_char_drop2;

	public GameObject l5_pickpoint1;
	public GameObject l5_pickpoint2;
	public GameObject l5_drop_point1;
	public GameObject l5_drop_point2;
	public GameObject l5_pick_taxi1;
	public GameObject l5_pick_taxi2;
	public GameObject l5_drop_taxi1;
	public GameObject l5_drop_taxi2;
	public GameObject l5_char_sit1;
	public GameObject l5_char_sit2;
	public GameObject l5_char_drop1;
	public GameObject l5_char_drop2;

	/// <summary>
	/// Levels 6–8 extend the chain to three pickups and three drops, each one revealing the next in
	/// the same order.
	/// </summary>
	public GameObject l6_pickpoint1;
	public GameObject l6_pickpoint2;
	public GameObject l6_pickpoint3;
	public GameObject l6_drop_point1;
	public GameObject l6_drop_point2;
	public GameObject l6_drop_point3;
	public GameObject l6_pick_taxi1;
	public GameObject l6_pick_taxi2;
	public GameObject l6_pick_taxi3;
	public GameObject l6_drop_taxi1;
	public GameObject l6_drop_taxi2;
	public GameObject l6_drop_taxi3;
	public GameObject l6_char_sit1;
	public GameObject l6_char_sit2;
	public GameObject l6_char_sit3;
	public GameObject l6_char_drop1;
	public GameObject l6_char_drop2;
	public GameObject l6_char_drop3;

	public GameObject l7_pickpoint1;
	public GameObject l7_pickpoint2;
	public GameObject l7_pickpoint3;
	public GameObject l7_drop_point1;
	public GameObject l7_drop_point2;
	public GameObject l7_drop_point3;
	public GameObject l7_pick_taxi1;
	public GameObject l7_pick_taxi2;
	public GameObject l7_pick_taxi3;
	public GameObject l7_drop_taxi1;
	public GameObject l7_drop_taxi2;
	public GameObject l7_drop_taxi3;
	public GameObject l7_char_sit1;
	public GameObject l7_char_sit2;
	public GameObject l7_char_sit3;
	public GameObject l7_char_drop1;
	public GameObject l7_char_drop2;
	public GameObject l7_char_drop3;

	public GameObject l8_pickpoint1;
	public GameObject l8_pickpoint2;
	public GameObject l8_pickpoint3;
	public GameObject l8_drop_point1;
	public GameObject l8_drop_point2;
	public GameObject l8_drop_point3;
	public GameObject l8_pick_taxi1;
	public GameObject l8_pick_taxi2;
	public GameObject l8_pick_taxi3;
	public GameObject l8_drop_taxi1;
	public GameObject l8_drop_taxi2;
	public GameObject l8_drop_taxi3;
	public GameObject l8_char_sit1;
	public GameObject l8_char_sit2;
	public GameObject l8_char_sit3;
	public GameObject l8_char_drop1;
	public GameObject l8_char_drop2;
	public GameObject l8_char_drop3;

	/// <summary>
	/// Levels 9–10 extend the chain to four pickups and four drops.
	/// </summary>
	public GameObject l9_pickpoint1;
	public GameObject l9_pickpoint2;
	public GameObject l9_pickpoint3;
	public GameObject l9_pickpoint4;
	public GameObject l9_drop_point1;
	public GameObject l9_drop_point2;
	public GameObject l9_drop_point3;
	public GameObject l9_drop_point4;
	public GameObject l9_pick_taxi1;
	public GameObject l9_pick_taxi2;
	public GameObject l9_pick_taxi3;
	public GameObject l9_pick_taxi4;
	public GameObject l9_drop_taxi1;
	public GameObject l9_drop_taxi2;
	public GameObject l9_drop_taxi3;
	public GameObject l9_drop_taxi4;
	public GameObject l9_char_sit1;
	public GameObject l9_char_sit2;
	public GameObject l9_char_sit3;
	public GameObject l9_char_sit4;
	public GameObject l9_char_drop1;
	public GameObject l9_char_drop2;
	public GameObject l9_char_drop3;
	public GameObject l9_char_drop4;

	public GameObject l10_pickpoint1;
	public GameObject l10_pickpoint2;
	public GameObject l10_pickpoint3;
	public GameObject l10_pickpoint4;
	public GameObject l10_drop_point1;
	public GameObject l10_drop_point2;
	public GameObject l10_drop_point3;
	public GameObject l10_drop_point4;
	public GameObject l10_pick_taxi1;
	public GameObject l10_pick_taxi2;
	public GameObject l10_pick_taxi3;
	public GameObject l10_pick_taxi4;
	public GameObject l10_drop_taxi1;
	public GameObject l10_drop_taxi2;
	public GameObject l10_drop_taxi3;
	public GameObject l10_drop_taxi4;
	public GameObject l10_char_sit1;
	public GameObject l10_char_sit2;
	public GameObject l10_char_sit3;
	public GameObject l10_char_sit4;
	public GameObject l10_char_drop1;
	public GameObject l10_char_drop2;
	public GameObject l10_char_drop3;
	public GameObject l10_char_drop4;

	/// <summary>
	/// Latches once Update has shown the first level, so the shared is_reached flag activates
	/// level[] only a single time.
	/// </summary>
	bool is_chk;
	/// <summary>
	/// Holds the total last written by add_cash; it is recomputed from PlayerPrefs on each payment,
	/// so it is not a running sum of this session.
	/// </summary>
	int i_cash;

	/// <summary>
	/// Fuel and food panels with their trigger objects; each trigger is deactivated as its panel
	/// opens, so it cannot fire again while inactive.
	/// </summary>
	public GameObject feul_panel;
	public GameObject feul_point;
	public GameObject food_panel;
	public GameObject food_point;
	/// <summary>
	/// cash_text and food_pannel_cash must carry a UI Text; add_cash writes the new total into
	/// both.
	/// </summary>
	public GameObject cash_text;
	public GameObject food_pannel_cash;
	public GameObject rate_us_panel;
	public GameObject cash_panel;
	public GameObject cash_panel_text;

	/// <summary>
	/// Played by door_open_close_sound only when the "Sound" preference equals 1.
	/// </summary>
	public AudioSource door_sound;


    /// <summary>
    /// Hides the level 1 drop trigger, so the first stop that can fire is the pickup.
    /// </summary>
    private void Start ()
    {
		l1_drop_point.SetActive (false);
		i_cash = 0;
		i_level = 1;
    }

	/// <summary>
	/// Polls the static is_reached flag on n_level_handeling.level_handeling every frame; on the
	/// first frame it is true, shows the root for the current level (level[0] when no level has
	/// been finished yet).
	/// </summary>
	private void Update ()
	{
		if (n_level_handeling.level_handeling.is_reached && !is_chk)
		{
			is_chk = true;
			level [i_level - 1].SetActive (true);
		}
	}

	/// <summary>
	/// Dispatches first on the other collider's tag, then on i_level. Each pickup and drop tag
	/// calls taxi_stop_common before branching, even when no branch matches the current level.
	/// Worked trace for level 3: pick_point removes pickpoint1 and shows pickpoint2; pick_point2
	/// shows drop_point1; drop_point shows drop_point2; drop_point2's chain ends in
	/// taxiDrop2_door_close, which pays 230 and sets i_level to 4.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		print ("Emter");
		// First pickup of a level. Destroying the trigger stops it from firing again, the next
		// target is revealed, the pickup taxi appears with its door-open flag, and the waiting
		// passenger's char_walk is enabled and its animator switched from waving to walking before
		// char_sit_in_car is scheduled.
		if (other.tag == "pick_point") 
		{
			taxi_stop_common ();
			if (i_level == 1) {
				Destroy (l1_pickpoint);
				// Levels 1 and 2 have a single passenger, so pickup reveals the drop point
				// directly.
				l1_drop_point.SetActive (true);
				l1_pick_taxi.SetActive (true);
				l1_pick_taxi.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l1_char_sit.GetComponent<char_walk> ().enabled = true;
				l1_char_sit.GetComponent<Animator> ().SetBool ("is_walk", true);
				l1_char_sit.GetComponent<Animator> ().SetBool ("is_wave", false);
				// Invoke counts scaled time, so this 3 s wait would take 30000 real seconds while
				// a panel holds Time.timeScale at 0.0001.
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 2)
			{
				Destroy (l2_pickpoint);
				l2_drop_point.SetActive (true);
				l2_pick_taxi.SetActive (true);
				l2_pick_taxi.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l2_char_sit.GetComponent<char_walk> ().enabled = true;
				l2_char_sit.GetComponent<Animator> ().SetBool ("is_walk", true);
				l2_char_sit.GetComponent<Animator> ().SetBool ("is_wave", false);
				// Level 2 waits 2 s here instead of 3 s, so its passenger is hidden a second
				// earlier than in the other levels.
				Invoke ("char_sit_in_car", 2);
			}
			else if (i_level == 3)
			{
				Destroy (l3_pickpoint1);
				// From level 3 on, the first pickup reveals the second pickup point rather than a
				// drop point.
				l3_pickpoint2.SetActive (true);
				l3_pick_taxi1.SetActive (true);
				l3_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l3_char_sit1.GetComponent<char_walk> ().enabled = true;
				l3_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l3_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 4)
			{
				Destroy (l4_pickpoint1);
				l4_pickpoint2.SetActive (true);
				l4_pick_taxi1.SetActive (true);
				l4_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l4_char_sit1.GetComponent<char_walk> ().enabled = true;
				l4_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l4_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 5)
			{
				print ("ZZZZ");
				Destroy (l5_pickpoint1);
				l5_pickpoint2.SetActive (true);
				l5_pick_taxi1.SetActive (true);
				l5_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l5_char_sit1.GetComponent<char_walk> ().enabled = true;
				l5_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l5_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 6)
			{
				Destroy (l6_pickpoint1);
				l6_pickpoint2.SetActive (true);
				l6_pick_taxi1.SetActive (true);
				l6_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l6_char_sit1.GetComponent<char_walk> ().enabled = true;
				l6_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l6_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 7)
			{
				Destroy (l7_pickpoint1);
				l7_pickpoint2.SetActive (true);
				l7_pick_taxi1.SetActive (true);
				l7_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l7_char_sit1.GetComponent<char_walk> ().enabled = true;
				l7_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l7_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 8)
			{
				Destroy (l8_pickpoint1);
				l8_pickpoint2.SetActive (true);
				l8_pick_taxi1.SetActive (true);
				l8_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l8_char_sit1.GetComponent<char_walk> ().enabled = true;
				l8_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l8_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 9)
			{
				Destroy (l9_pickpoint1);
				l9_pickpoint2.SetActive (true);
				l9_pick_taxi1.SetActive (true);
				l9_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l9_char_sit1.GetComponent<char_walk> ().enabled = true;
				l9_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l9_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
			else if (i_level == 10)
			{
				Destroy (l10_pickpoint1);
				l10_pickpoint2.SetActive (true);
				l10_pick_taxi1.SetActive (true);
				l10_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l10_char_sit1.GetComponent<char_walk> ().enabled = true;
				l10_char_sit1.GetComponent<Animator> ().SetBool ("is_walk", true);
				l10_char_sit1.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char_sit_in_car", 3);
			}
		}

		else if (other.tag == "pick_point2") 
		{
			taxi_stop_common ();
			// Each branch mirrors the first-pickup steps with the suffix 2 objects and schedules
			// char2_sit_in_car.
			if (i_level == 3) {
				Destroy (l3_pickpoint2);
				l3_drop_point1.SetActive (true);
				l3_pick_taxi2.SetActive (true);
				l3_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l3_char_sit2.GetComponent<char_walk> ().enabled = true;
				l3_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l3_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 4)
			{
				Destroy (l4_pickpoint2);
				l4_drop_point1.SetActive (true);
				l4_pick_taxi2.SetActive (true);
				l4_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l4_char_sit2.GetComponent<char_walk> ().enabled = true;
				l4_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l4_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 5)
			{
				Destroy (l5_pickpoint2);
				l5_drop_point1.SetActive (true);
				l5_pick_taxi2.SetActive (true);
				l5_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l5_char_sit2.GetComponent<char_walk> ().enabled = true;
				l5_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l5_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 6)
			{
				Destroy (l6_pickpoint2);
				// Level 6 onward has a third passenger, so the next target is another pickup.
				l6_pickpoint3.SetActive (true);
				l6_pick_taxi2.SetActive (true);
				l6_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l6_char_sit2.GetComponent<char_walk> ().enabled = true;
				l6_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l6_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 7)
			{
				Destroy (l7_pickpoint2);
				l7_pickpoint3.SetActive (true);
				l7_pick_taxi2.SetActive (true);
				l7_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l7_char_sit2.GetComponent<char_walk> ().enabled = true;
				l7_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l7_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 8)
			{
				Destroy (l8_pickpoint2);
				l8_pickpoint3.SetActive (true);
				l8_pick_taxi2.SetActive (true);
				l8_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l8_char_sit2.GetComponent<char_walk> ().enabled = true;
				l8_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l8_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 9)
			{
				Destroy (l9_pickpoint2);
				l9_pickpoint3.SetActive (true);
				l9_pick_taxi2.SetActive (true);
				l9_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l9_char_sit2.GetComponent<char_walk> ().enabled = true;
				l9_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l9_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
			else if (i_level == 10)
			{
				Destroy (l10_pickpoint2);
				l10_pickpoint3.SetActive (true);
				l10_pick_taxi2.SetActive (true);
				l10_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l10_char_sit2.GetComponent<char_walk> ().enabled = true;
				l10_char_sit2.GetComponent<Animator> ().SetBool ("is_walk", true);
				l10_char_sit2.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char2_sit_in_car", 3);
			}
		}

		else if (other.tag == "pick_point3") 
		{
			taxi_stop_common ();
			if (i_level == 6) {
				Destroy (l6_pickpoint3);
				l6_drop_point1.SetActive (true);
				l6_pick_taxi3.SetActive (true);
				l6_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l6_char_sit3.GetComponent<char_walk> ().enabled = true;
				l6_char_sit3.GetComponent<Animator> ().SetBool ("is_walk", true);
				l6_char_sit3.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char3_sit_in_car", 3);
			}
			else if (i_level == 7)
			{
				Destroy (l7_pickpoint3);
				l7_drop_point1.SetActive (true);
				l7_pick_taxi3.SetActive (true);
				l7_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l7_char_sit3.GetComponent<char_walk> ().enabled = true;
				l7_char_sit3.GetComponent<Animator> ().SetBool ("is_walk", true);
				l7_char_sit3.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char3_sit_in_car", 3);
			}
			else if (i_level == 8)
			{
				Destroy (l8_pickpoint3);
				l8_drop_point1.SetActive (true);
				l8_pick_taxi3.SetActive (true);
				l8_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l8_char_sit3.GetComponent<char_walk> ().enabled = true;
				l8_char_sit3.GetComponent<Animator> ().SetBool ("is_walk", true);
				l8_char_sit3.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char3_sit_in_car", 3);
			}
			else if (i_level == 9)
			{
				Destroy (l9_pickpoint3);
				l9_pickpoint4.SetActive (true);
				l9_pick_taxi3.SetActive (true);
				l9_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l9_char_sit3.GetComponent<char_walk> ().enabled = true;
				l9_char_sit3.GetComponent<Animator> ().SetBool ("is_walk", true);
				l9_char_sit3.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char3_sit_in_car", 3);
			}
			else if (i_level == 10)
			{
				Destroy (l10_pickpoint3);
				l10_pickpoint4.SetActive (true);
				l10_pick_taxi3.SetActive (true);
				l10_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l10_char_sit3.GetComponent<char_walk> ().enabled = true;
				l10_char_sit3.GetComponent<Animator> ().SetBool ("is_walk", true);
				l10_char_sit3.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char3_sit_in_car", 3);
			}
		}

		else if (other.tag == "pick_point4") 
		{
			taxi_stop_common ();
			if (i_level == 9) {
				Destroy (l9_pickpoint4);
				l9_drop_point1.SetActive (true);
				l9_pick_taxi4.SetActive (true);
				l9_pick_taxi4.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l9_char_sit4.GetComponent<char_walk> ().enabled = true;
				l9_char_sit4.GetComponent<Animator> ().SetBool ("is_walk", true);
				l9_char_sit4.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char4_sit_in_car", 3);
			}
			else if (i_level == 10)
			{
				Destroy (l10_pickpoint4);
				l10_drop_point1.SetActive (true);
				l10_pick_taxi4.SetActive (true);
				l10_pick_taxi4.GetComponent<Animator> ().SetBool ("is_door_open", true);

				l10_char_sit4.GetComponent<char_walk> ().enabled = true;
				l10_char_sit4.GetComponent<Animator> ().SetBool ("is_walk", true);
				l10_char_sit4.GetComponent<Animator> ().SetBool ("is_wave", false);
				Invoke ("char4_sit_in_car", 3);
			}
		}

		else if (other.tag == "drop_point") 
		{
			taxi_stop_common ();
			if (i_level == 1) 
			{
				Destroy (l1_drop_point);
				l1_drop_taxi.SetActive (true);
				l1_drop_taxi.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 2)
			{
				Destroy (l2_drop_point);
				l2_drop_taxi.SetActive (true);
				l2_drop_taxi.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 3)
			{
				Destroy (l3_drop_point1);
				// Levels 3 and above have more passengers to drop, so the next drop trigger is
				// revealed.
				l3_drop_point2.SetActive (true);
				l3_drop_taxi1.SetActive (true);
				l3_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 4)
			{
				Destroy (l4_drop_point1);
				l4_drop_point2.SetActive (true);
				l4_drop_taxi1.SetActive (true);
				l4_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 5)
			{
				Destroy (l5_drop_point1);
				l5_drop_point2.SetActive (true);
				l5_drop_taxi1.SetActive (true);
				l5_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 6)
			{
				Destroy (l6_drop_point1);
				l6_drop_point2.SetActive (true);
				l6_drop_taxi1.SetActive (true);
				l6_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 7)
			{
				Destroy (l7_drop_point1);
				l7_drop_point2.SetActive (true);
				l7_drop_taxi1.SetActive (true);
				l7_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 8)
			{
				Destroy (l8_drop_point1);
				l8_drop_point2.SetActive (true);
				l8_drop_taxi1.SetActive (true);
				l8_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 9)
			{
				Destroy (l9_drop_point1);
				l9_drop_point2.SetActive (true);
				l9_drop_taxi1.SetActive (true);
				l9_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			} 
			else if (i_level == 10)
			{
				Destroy (l10_drop_point1);
				l10_drop_point2.SetActive (true);
				l10_drop_taxi1.SetActive (true);
				l10_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen", 2);
			}
		}

		else if (other.tag == "drop_point2") 
		{
			taxi_stop_common ();
			if (i_level == 3) 
			{
				Destroy (l3_drop_point2);
				l3_drop_taxi2.SetActive (true);
				l3_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 4)
			{
				Destroy (l4_drop_point2);
				l4_drop_taxi2.SetActive (true);
				l4_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 5)
			{
				Destroy (l5_drop_point2);
				l5_drop_taxi2.SetActive (true);
				l5_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 6)
			{
				Destroy (l6_drop_point2);
				l6_drop_point3.SetActive (true);
				l6_drop_taxi2.SetActive (true);
				l6_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 7)
			{
				Destroy (l7_drop_point2);
				l7_drop_point3.SetActive (true);
				l7_drop_taxi2.SetActive (true);
				l7_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 8)
			{
				Destroy (l8_drop_point2);
				l8_drop_point3.SetActive (true);
				l8_drop_taxi2.SetActive (true);
				l8_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 9)
			{
				Destroy (l9_drop_point2);
				l9_drop_point3.SetActive (true);
				l9_drop_taxi2.SetActive (true);
				l9_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			} 
			else if (i_level == 10)
			{
				Destroy (l10_drop_point2);
				l10_drop_point3.SetActive (true);
				l10_drop_taxi2.SetActive (true);
				l10_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen2", 2);
			}
		}

		else if (other.tag == "drop_point3") 
		{
			taxi_stop_common ();
			if (i_level == 6) 
			{
				Destroy (l6_drop_point3);
				l6_drop_taxi3.SetActive (true);
				l6_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen3", 2);
			} 
			else if (i_level == 7)
			{
				Destroy (l7_drop_point3);
				l7_drop_taxi3.SetActive (true);
				l7_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen3", 2);
			} 
			else if (i_level == 8)
			{
				Destroy (l8_drop_point3);
				l8_drop_taxi3.SetActive (true);
				l8_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen3", 2);
			} 
			else if (i_level == 9)
			{
				Destroy (l9_drop_point3);
				l9_drop_point4.SetActive (true);
				l9_drop_taxi3.SetActive (true);
				l9_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen3", 2);
			} 
			else if (i_level == 10)
			{
				Destroy (l10_drop_point3);
				l10_drop_point4.SetActive (true);
				l10_drop_taxi3.SetActive (true);
				l10_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen3", 2);
			}
		}

		else if (other.tag == "drop_point4") 
		{
			taxi_stop_common ();
			if (i_level == 9) 
			{
				Destroy (l9_drop_point4);
				l9_drop_taxi4.SetActive (true);
				l9_drop_taxi4.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen4", 2);
			} 
			else if (i_level == 10)
			{
				Destroy (l10_drop_point4);
				l10_drop_taxi4.SetActive (true);
				l10_drop_taxi4.GetComponent<Animator> ().SetBool ("is_door_open", true);
				Invoke ("DropDoorOpen4", 2);
			}
		}

		else if (other.tag == "feul_point") 
		{
			kgf_map [PlayerPrefs.GetInt ("SelectTaxi")].GetComponent<KGFMapSystem> ().enabled = false;
			feul_panel.SetActive (true);
			Time.timeScale = 0.0001f;
			feul_point.SetActive (false);
			main_UI.bannerView.Show ();
		}

		else if (other.tag == "food_point") 
		{
			kgf_map [PlayerPrefs.GetInt ("SelectTaxi")].GetComponent<KGFMapSystem> ().enabled = false;
			food_panel.SetActive (true);
			Time.timeScale = 0.0001f;
			food_point.SetActive (false);
			main_UI.bannerView.Show ();
		}
	}

	/// <summary>
	/// Runs 3 s after the first pickup (2 s on level 2). It hides the boarding passenger, sets the
	/// pickup taxi's door-close flag and schedules taxi_door_close 3 s later, so a level 1 pickup
	/// keeps the vehicle frozen for 6 s of scaled time.
	/// </summary>
	void char_sit_in_car()
	{
		door_open_close_sound ();
		if (i_level == 1) {
			l1_char_sit.SetActive (false);
			l1_pick_taxi.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 2) {
			l2_char_sit.SetActive (false);
			l2_pick_taxi.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 3) {
			l3_char_sit1.SetActive (false);
			l3_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 4) {
			l4_char_sit1.SetActive (false);
			l4_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 5) {
			l5_char_sit1.SetActive (false);
			l5_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 6) {
			l6_char_sit1.SetActive (false);
			l6_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 7) {
			l7_char_sit1.SetActive (false);
			l7_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 8) {
			l8_char_sit1.SetActive (false);
			l8_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 9) {
			l9_char_sit1.SetActive (false);
			l9_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		} else if (i_level == 10) {
			l10_char_sit1.SetActive (false);
			l10_pick_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi_door_close", 3);
		}
	}

	/// <summary>
	/// Boarding step for the second passenger, levels 3–10, ending in taxi2_door_close.
	/// </summary>
	void char2_sit_in_car()
	{
		door_open_close_sound ();
		if (i_level == 3) {
			l3_char_sit2.SetActive (false);
			l3_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 4) {
			l4_char_sit2.SetActive (false);
			l4_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 5) {
			l5_char_sit2.SetActive (false);
			l5_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 6) {
			l6_char_sit2.SetActive (false);
			l6_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 7) {
			l7_char_sit2.SetActive (false);
			l7_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 8) {
			l8_char_sit2.SetActive (false);
			l8_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 9) {
			l9_char_sit2.SetActive (false);
			l9_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		} else if (i_level == 10) {
			l10_char_sit2.SetActive (false);
			l10_pick_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi2_door_close", 3);
		}
	}

	/// <summary>
	/// Boarding step for the third passenger, levels 6–10, ending in taxi3_door_close.
	/// </summary>
	void char3_sit_in_car()
	{
		door_open_close_sound ();
		if (i_level == 6) {
			l6_char_sit3.SetActive (false);
			l6_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi3_door_close", 3);
		} else if (i_level == 7) {
			l7_char_sit3.SetActive (false);
			l7_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi3_door_close", 3);
		} else if (i_level == 8) {
			l8_char_sit3.SetActive (false);
			l8_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi3_door_close", 3);
		} else if (i_level == 9) {
			l9_char_sit3.SetActive (false);
			l9_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi3_door_close", 3);
		} else if (i_level == 10) {
			l10_char_sit3.SetActive (false);
			l10_pick_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi3_door_close", 3);
		}
	}

	/// <summary>
	/// Boarding step for the fourth passenger, levels 9–10, ending in taxi4_door_close.
	/// </summary>
	void char4_sit_in_car()
	{
		door_open_close_sound ();
		if (i_level == 9) {
			l9_char_sit4.SetActive (false);
			l9_pick_taxi4.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi4_door_close", 3);
		} else if (i_level == 10) {
			l10_char_sit4.SetActive (false);
			l10_pick_taxi4.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxi4_door_close", 3);
		}
	}

	/// <summary>
	/// Final step of the first-pickup chain: hides that level's pickup taxi, then hands control
	/// back.
	/// </summary>
	void taxi_door_close()
	{
		if (i_level == 1) {
			l1_pick_taxi.SetActive (false);
		} else if (i_level == 2) {
			l2_pick_taxi.SetActive (false);
		} else if (i_level == 3) {
			l3_pick_taxi1.SetActive (false);
		} else if (i_level == 4) {
			l4_pick_taxi1.SetActive (false);
		} else if (i_level == 5) {
			l5_pick_taxi1.SetActive (false);
		} else if (i_level == 6) {
			l6_pick_taxi1.SetActive (false);
		} else if (i_level == 7) {
			l7_pick_taxi1.SetActive (false);
		} else if (i_level == 8) {
			l8_pick_taxi1.SetActive (false);
		} else if (i_level == 9) {
			l9_pick_taxi1.SetActive (false);
		} else if (i_level == 10) {
			l10_pick_taxi1.SetActive (false);
		}

		// Runs after the if-chain, so driving resumes even when i_level matched no branch.
		taxi_start_common ();
	}

	/// <summary>
	/// Final step of the second-pickup chain for levels 3–10.
	/// </summary>
	void taxi2_door_close()
	{
		if (i_level == 3) {
			l3_pick_taxi2.SetActive (false);
		} else if (i_level == 4) {
			l4_pick_taxi2.SetActive (false);
		} else if (i_level == 5) {
			l5_pick_taxi2.SetActive (false);
		} else if (i_level == 6) {
			l6_pick_taxi2.SetActive (false);
		} else if (i_level == 7) {
			l7_pick_taxi2.SetActive (false);
		} else if (i_level == 8) {
			l8_pick_taxi2.SetActive (false);
		} else if (i_level == 9) {
			l9_pick_taxi2.SetActive (false);
		} else if (i_level == 10) {
			l10_pick_taxi2.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Final step of the third-pickup chain for levels 6–10.
	/// </summary>
	void taxi3_door_close()
	{
		if (i_level == 6) {
			l6_pick_taxi3.SetActive (false);
		} else if (i_level == 7) {
			l7_pick_taxi3.SetActive (false);
		} else if (i_level == 8) {
			l8_pick_taxi3.SetActive (false);
		} else if (i_level == 9) {
			l9_pick_taxi3.SetActive (false);
		} else if (i_level == 10) {
			l10_pick_taxi3.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Final step of the fourth-pickup chain for levels 9–10.
	/// </summary>
	void taxi4_door_close()
	{
		if (i_level == 9) {
			l9_pick_taxi4.SetActive (false);
		} else if (i_level == 10) {
			l10_pick_taxi4.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Runs 2 s after the first drop trigger: it shows the alighting passenger walking and
	/// schedules char_walk 4 s later. The string names this class's char_walk method, not the
	/// char_walk component type.
	/// </summary>
	void DropDoorOpen()
	{
		if (i_level == 1) {
			l1_char_drop.SetActive (true);
			l1_char_drop.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 2) {
			l2_char_drop.SetActive (true);
			l2_char_drop.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 3) {
			l3_char_drop1.SetActive (true);
			l3_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 4) {
			l4_char_drop1.SetActive (true);
			l4_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 5) {
			l5_char_drop1.SetActive (true);
			l5_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 6) {
			l6_char_drop1.SetActive (true);
			l6_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 7) {
			l7_char_drop1.SetActive (true);
			l7_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 8) {
			l8_char_drop1.SetActive (true);
			l8_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 9) {
			l9_char_drop1.SetActive (true);
			l9_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		} else if (i_level == 10) {
			l10_char_drop1.SetActive (true);
			l10_char_drop1.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk", 4);
		}
	}

	/// <summary>
	/// Stops the alighting passenger, closes the drop taxi's door and waits 5 s (the other drop
	/// chains wait 3 s), so a first drop takes 2 + 4 + 5 = 11 s of scaled time before driving
	/// resumes.
	/// </summary>
	void char_walk()
	{
		door_open_close_sound ();
		if (i_level == 1) {
			char_drop_walk (l1_char_drop);
			l1_drop_taxi.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 2) {
			char_drop_walk (l2_char_drop);
			l2_drop_taxi.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 3) {
			char_drop_walk (l3_char_drop1);
			l3_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 4) {
			char_drop_walk (l4_char_drop1);
			l4_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 5) {
			char_drop_walk (l5_char_drop1);
			l5_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 6) {
			char_drop_walk (l6_char_drop1);
			l6_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 7) {
			char_drop_walk (l7_char_drop1);
			l7_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 8) {
			char_drop_walk (l8_char_drop1);
			l8_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 9) {
			char_drop_walk (l9_char_drop1);
			l9_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		} else if (i_level == 10) {
			char_drop_walk (l10_char_drop1);
			l10_drop_taxi1.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop_door_close", 5);
		}
	}

	/// <summary>
	/// Halts a dropped passenger by zeroing the speed on its char_walk component and clearing
	/// is_walk, then destroys it after 10 s. The passed object must carry both components, or
	/// GetComponent yields null and this throws.
	/// </summary>
	void char_drop_walk(GameObject pass)
	{
		pass.GetComponent<char_walk> ().speed = 0;
		pass.GetComponent<Animator> ().SetBool ("is_walk", false);
		Destroy (pass, 10);
	}

	/// <summary>
	/// Alighting step for the second passenger, levels 3–10, leading to char_walk2 after 4 s.
	/// </summary>
	void DropDoorOpen2()
	{
		if (i_level == 3) {
			l3_char_drop2.SetActive (true);
			l3_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 4) {
			l4_char_drop2.SetActive (true);
			l4_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 5) {
			l5_char_drop2.SetActive (true);
			l5_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 6) {
			l6_char_drop2.SetActive (true);
			l6_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 7) {
			l7_char_drop2.SetActive (true);
			l7_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 8) {
			l8_char_drop2.SetActive (true);
			l8_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 9) {
			l9_char_drop2.SetActive (true);
			l9_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		} else if (i_level == 10) {
			l10_char_drop2.SetActive (true);
			l10_char_drop2.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk2", 4);
		}
	}
		
	/// <summary>
	/// Alighting step for the third passenger, levels 6–10, leading to char_walk3 after 4 s.
	/// </summary>
	void DropDoorOpen3()
	{
		if (i_level == 6) {
			l6_char_drop3.SetActive (true);
			l6_char_drop3.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk3", 4);
		} else if (i_level == 7) {
			l7_char_drop3.SetActive (true);
			l7_char_drop3.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk3", 4);
		} else if (i_level == 8) {
			l8_char_drop3.SetActive (true);
			l8_char_drop3.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk3", 4);
		} else if (i_level == 9) {
			l9_char_drop3.SetActive (true);
			l9_char_drop3.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk3", 4);
		} else if (i_level == 10) {
			l10_char_drop3.SetActive (true);
			l10_char_drop3.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk3", 4);
		}
	}

	/// <summary>
	/// Alighting step for the fourth passenger, levels 9–10, leading to char_walk4 after 4 s.
	/// </summary>
	void DropDoorOpen4()
	{
		if (i_level == 9) {
			l9_char_drop4.SetActive (true);
			l9_char_drop4.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk4", 4);
		} else if (i_level == 10) {
			l10_char_drop4.SetActive (true);
			l10_char_drop4.GetComponent<Animator> ().SetBool ("is_walk", true);
			Invoke ("char_walk4", 4);
		}
	}

	/// <summary>
	/// Stops the second dropped passenger and closes the door; taxiDrop2_door_close follows after 3
	/// s.
	/// </summary>
	void char_walk2()
	{
		door_open_close_sound ();
		if (i_level == 3) {
			char_drop_walk (l3_char_drop2);
			l3_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 4) {
			char_drop_walk (l4_char_drop2);
			l4_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 5) {
			char_drop_walk (l5_char_drop2);
			l5_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 6) {
			char_drop_walk (l6_char_drop2);
			l6_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 7) {
			char_drop_walk (l7_char_drop2);
			l7_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 8) {
			char_drop_walk (l8_char_drop2);
			l8_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 9) {
			char_drop_walk (l9_char_drop2);
			l9_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		} else if (i_level == 10) {
			char_drop_walk (l10_char_drop2);
			l10_drop_taxi2.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop2_door_close", 3);
		}
	}

	/// <summary>
	/// Stops the third dropped passenger and closes the door; taxiDrop3_door_close follows after 3
	/// s.
	/// </summary>
	void char_walk3()
	{
		door_open_close_sound ();
		if (i_level == 6) {
			char_drop_walk (l6_char_drop3);
			l6_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop3_door_close", 3);
		} else if (i_level == 7) {
			char_drop_walk (l7_char_drop3);
			l7_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop3_door_close", 3);
		} else if (i_level == 8) {
			char_drop_walk (l8_char_drop3);
			l8_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop3_door_close", 3);
		} else if (i_level == 9) {
			char_drop_walk (l9_char_drop3);
			l9_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop3_door_close", 3);
		} else if (i_level == 10) {
			char_drop_walk (l10_char_drop3);
			l10_drop_taxi3.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop3_door_close", 3);
		}
	}

	/// <summary>
	/// Unlike char_walk2 and char_walk3, this deactivates the fourth passenger instead of calling
	/// char_drop_walk, so that object gets no delayed Destroy.
	/// </summary>
	void char_walk4()
	{
		door_open_close_sound ();
		if (i_level == 9) {
			l9_char_drop4.SetActive (false);
			l9_drop_taxi4.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop4_door_close", 3);
		} else if (i_level == 10) {
			l10_char_drop4.SetActive (false);
			l10_drop_taxi4.GetComponent<Animator> ().SetBool ("is_door_close", true);
			Invoke ("taxiDrop4_door_close", 3);
		}
	}

	/// <summary>
	/// Ends the first-drop chain. For levels 1–2 this is the last drop, so it pays and advances;
	/// for levels 3–10 it only hides the drop taxi and the level continues with the next drop
	/// point.
	/// </summary>
	void taxiDrop_door_close()
	{
		if (i_level == 1) {
			l1_drop_taxi.SetActive (false);
			// i_level is raised before indexing level[], so level[i_level - 1] is the new level:
			// for level 1 that is level[1], shown after a payment of 100.
			i_level = 2;
			// add_cash slows time, but taxi_start_common below still runs immediately because it
			// is a direct call, not an Invoke.
			add_cash (100);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 2) {
			l2_drop_taxi.SetActive (false);
			i_level = 3;
			add_cash (150);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 3) {
			l3_drop_taxi1.SetActive (false);

		} else if (i_level == 4) {
			l4_drop_taxi1.SetActive (false);

		} else if (i_level == 5) {
			l5_drop_taxi1.SetActive (false);

		} else if (i_level == 6) {
			l6_drop_taxi1.SetActive (false);

		} else if (i_level == 7) {
			l7_drop_taxi1.SetActive (false);

		} else if (i_level == 8) {
			l8_drop_taxi1.SetActive (false);

		} else if (i_level == 9) {
			l9_drop_taxi1.SetActive (false);

		} else if (i_level == 10) {
			l10_drop_taxi1.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Ends the second-drop chain; final for levels 3–5, which pay 230, 320 and 400 and move to
	/// levels 4, 5 and 6.
	/// </summary>
	void taxiDrop2_door_close()
	{
		if (i_level == 3) {
			l3_drop_taxi2.SetActive (false);
			i_level = 4;
			add_cash (230);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 4) {
			l4_drop_taxi2.SetActive (false);
			i_level = 5;
			add_cash (320);
			level [i_level - 1].SetActive (true);
			// rate_us sets the same 0.0001 time scale as add_cash; whichever of ok or skip_rate_us
			// is pressed first sets it back to 1.
			rate_us ();
		} else if (i_level == 5) {
			l5_drop_taxi2.SetActive (false);
			i_level = 6;
			add_cash (400);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 6) {
			l6_drop_taxi2.SetActive (false);

		} else if (i_level == 7) {
			l7_drop_taxi2.SetActive (false);

		} else if (i_level == 8) {
			l8_drop_taxi2.SetActive (false);

		} else if (i_level == 9) {
			l9_drop_taxi2.SetActive (false);

		} else if (i_level == 10) {
			l10_drop_taxi2.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Ends the third-drop chain; final for levels 6–8, which pay 500, 700 and 850 and move to
	/// levels 7, 8 and 9. Finishing level 6 also calls rate_us.
	/// </summary>
	void taxiDrop3_door_close()
	{
		if (i_level == 6) {
			l6_drop_taxi3.SetActive (false);
			i_level = 7;
			add_cash (500);
			level [i_level - 1].SetActive (true);
			rate_us ();
		} else if (i_level == 7) {
			l7_drop_taxi3.SetActive (false);
			i_level = 8;
			add_cash (700);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 8) {
			l8_drop_taxi3.SetActive (false);
			i_level = 9;
			add_cash (850);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 9) {
			l9_drop_taxi3.SetActive (false);

		} else if (i_level == 10) {
			l10_drop_taxi3.SetActive (false);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Ends the fourth-drop chain: level 9 pays 1000 and moves to 10; level 10 pays 1300 and leaves
	/// i_level and level[] unchanged, so completing it again pays 1300 each time.
	/// </summary>
	void taxiDrop4_door_close()
	{
		if (i_level == 9) {
			l9_drop_taxi4.SetActive (false);
			i_level = 10;
			add_cash (1000);
			level [i_level - 1].SetActive (true);

		} else if (i_level == 10) {
			l10_drop_taxi4.SetActive (false);
			add_cash (1300);
		}

		taxi_start_common ();
	}

	/// <summary>
	/// Freezes the stop. A kinematic Rigidbody ignores forces and gravity, and the HUD canvas and
	/// main camera are hidden. Only the components are disabled, not their GameObjects, because
	/// GameObject.Find and FindGameObjectWithTag return only active objects and taxi_start_common
	/// must find them again.
	/// </summary>
	void taxi_stop_common()
	{
		door_open_close_sound ();
		vehicle.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.Find ("RCCCanvas").GetComponent<Canvas>().enabled = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>().enabled = false;
	}

	/// <summary>
	/// Reverses taxi_stop_common. It is called as the last step of every pickup and drop chain, and
	/// both named objects must exist or the lookups throw.
	/// </summary>
	void taxi_start_common()
	{
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("RCCCanvas").GetComponent<Canvas>().enabled = true;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>().enabled = true;
	}

	/// <summary>
	/// Shows the earnings panel and slows time, then adds the payment to the saved "TotalCash" (0
	/// when never saved), stores the sum and writes it to both cash texts. Example: a stored 600
	/// plus a payment of 150 saves and displays 750.
	/// </summary>
	public void add_cash(int cash)
	{
		cash_panel.SetActive (true);
		cash_panel_text.GetComponent<Text>().text = "You Earn " + cash.ToString () + "$. Pick more passenger to earn more";
		Time.timeScale = 0.0001f;
		i_cash = PlayerPrefs.GetInt ("TotalCash") + cash;
		PlayerPrefs.SetInt ("TotalCash", i_cash);
		cash_text.GetComponent<Text>().text = i_cash.ToString ();
		food_pannel_cash.GetComponent<Text>().text = i_cash.ToString ();
	}

	/// <summary>
	/// Closes the earnings panel and restores normal time for the whole scene, which also lets
	/// pending Invoke timers and physics run at full speed again.
	/// </summary>
	public void ok()
	{
		cash_panel.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Shown only while "GoToRateUs" reads 0, which includes when it was never saved; once
	/// go_to_rate_us stores 1, the panel never opens again.
	/// </summary>
	void rate_us()
	{
		if (PlayerPrefs.GetInt ("GoToRateUs") == 0) 
		{
			kgf_map [PlayerPrefs.GetInt ("SelectTaxi")].GetComponent<KGFMapSystem> ().enabled = false;
			rate_us_panel.SetActive (true);
			Time.timeScale = 0.0001f;
			main_UI.bannerView.Show ();
		}
	}

	/// <summary>
	/// Opens the store page with Application.OpenURL and records "GoToRateUs" as 1, then hides the
	/// banner; it does not close the panel or change the time scale.
	/// </summary>
	public void go_to_rate_us()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.taldatec.city.taxi.driver.game");
		PlayerPrefs.SetInt ("GoToRateUs", 1);
		main_UI.bannerView.Hide ();
	}

	/// <summary>
	/// Undoes rate_us: it re-enables the selected map, hides the panel, restores time and hides the
	/// banner. "GoToRateUs" stays 0, so the next qualifying level completion shows the panel again.
	/// </summary>
	public void skip_rate_us()
	{
		kgf_map [PlayerPrefs.GetInt ("SelectTaxi")].GetComponent<KGFMapSystem> ().enabled = true;
		rate_us_panel.SetActive (false);
		Time.timeScale = 1;
		main_UI.bannerView.Hide ();
	}

	/// <summary>
	/// Plays only when "Sound" is exactly 1; an unset key reads 0, so the door sound stays silent
	/// until that preference is saved.
	/// </summary>
	void door_open_close_sound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			door_sound.Play ();
		}
	}
}

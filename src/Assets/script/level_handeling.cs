/*
 * Runs one driving level with a fuel gauge and a food gauge. When either gauge runs out, play
 * freezes behind a finish panel, and the player can refill with saved cash or a rewarded ad. Start
 * resets the static flags and both gauges. Update waits for is_reached, swaps in the playable
 * vehicle, then drains both gauges. The panel buttons and the ad callback unfreeze time and turn
 * the selected map back on. TotalCash holds the cash, and SelectTaxi indexes start_vehicle,
 * vehicle and kgf_map alike.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace n_level_handeling{
	public class level_handeling : MonoBehaviour {

		public GameObject[] vehicle;
		public GameObject[] start_vehicle;
		public GameObject[] kgf_map;
		public GameObject feul_panel;
		public GameObject feul_point;
		public GameObject food_panel;
		public GameObject food_point;
		public GameObject main_menu_cash;
		public GameObject food_panel_cash;
		public GameObject food_finish_panel;
		public GameObject feul_finish_panel;
		public GameObject food_less_coin;
		public GameObject feul_less_coin;
		public GameObject traffic;     //set active after the cutscence 

		private int i_level;
		private int video;

		[HideInInspector]
		public static bool is_complete;
		[HideInInspector]
		public static bool is_time;
		public static float i_time;
		public static float i_food;
		private float tot_time;
		public static float tot_food;
		/// <summary>
		/// Public static and only ever set false here, so Update does nothing until another script
		/// sets it true.
		/// </summary>
		public static bool is_reached;
		private bool is_chk;
		/// <summary>
		/// Once set, Update re-shows the fuel finish panel every frame; only a finished rewarded ad
		/// with video 0 clears it.
		/// </summary>
		private bool is_stop;
		private bool is_food_stop;
		public GameObject cut_scene;

		private int i_cash;
		private string  zone = "rewardedVideo";

		// Use this for initialization
		void Start () {

			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				
				GameObject.Find ("bg_music2").GetComponent<AudioSource>().volume=0f;
			}
			else
			{
		
				GameObject.Find ("bg_music2").GetComponent<AudioSource>().volume=0.5f;
			}


			// Time.timeScale is global and the finish panels leave it at 0.00001, so it is reset
			// on entry.
			Time.timeScale = 1;
			zone="rewardedVideo";
			tot_food =480f;
			i_cash = PlayerPrefs.GetInt("TotalCash");

			main_menu_cash.GetComponent<Text>().text = i_cash.ToString ();
			food_panel_cash.GetComponent<Text>().text = i_cash.ToString ();



			is_reached = false;

			is_time= false;
			i_time=0;
			is_complete =false;
			is_chk = false;
			is_stop = false;
			is_food_stop = false;

			// Fuel lasts 360 seconds of scaled time and food 480, both counted down from full.
			tot_time =360;
			i_time = tot_time;
			video = 0;


			i_food = tot_food;

			start_vehicle[PlayerPrefs.GetInt("SelectTaxi")].SetActive(true);

		}




		// Update is called once per frame
		void Update () {
		// Runs once, guarded by is_chk: hides the cut scene, then shows the chosen vehicle, its
		// canvas and the traffic.
		if(is_reached && is_chk == false){
			is_chk = true;
			vehicle[PlayerPrefs.GetInt("SelectTaxi")].SetActive(true);
			GameObject.Find ("RCCCanvas").GetComponent<Canvas>().enabled = true;
			cut_scene.SetActive(false);
			traffic.SetActive(true);
		}
		

			if(is_complete == false  &&  is_reached)
			{

				// Drains one unit per second; the fill is the remaining share, e.g. 90 of 360
				// gives 0.25.
				if(i_time>=0 & is_stop==false){
					i_time=i_time-Time.deltaTime;
					GameObject.Find("t_feul").GetComponent<Image>().fillAmount= i_time/tot_time;
				}
				else{
					is_stop = true;
					
					feul_finish_panel.SetActive(true);

					// Slowed almost to a stop rather than to zero, so Update keeps running with
					// tiny deltaTime values.
					Time.timeScale = 0.00001f;
					kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = false;
					main_UI.bannerView.Show();

				}

			// Same pattern against tot_food, which starts at 480 but becomes 270 after a food ad.
			if(i_food>=0 & is_food_stop == false){

					i_food = i_food - Time.deltaTime;
				
					GameObject.Find("t_food").GetComponent<Image>().fillAmount= i_food/tot_food;
				}
			else
				{
				main_UI.bannerView.Show();
					is_food_stop = true;
					
					Time.timeScale = 0.00001f;
					food_finish_panel.SetActive(true);
					kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = false;
					
				}

		}

		}

		/// <summary>
		/// Refills fuel to full and charges 200 as item 0. ShowFeul brings the fuel point back 10
		/// scaled seconds later, once time runs at normal speed again.
		/// </summary>
		public void feul_yes(){

			Time.timeScale = 1;
			feul_panel.SetActive(false);
			i_time = tot_time;
			Invoke("ShowFeul" , 10.0f);

			kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = true;
			main_UI.bannerView.Hide();

			cash_deduction(200,0);
		}

		public void feul_no(){


			Time.timeScale = 1;

			feul_panel.SetActive(false);

			Invoke("ShowFeul" , 10.0f);

			kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = true;
			main_UI.bannerView.Hide();

		}

		public void ShowFeul(){

			feul_point.SetActive(true);
		}

		public void food_buy(int food_val){


			Time.timeScale = 1;
			food_panel.SetActive(false);
			kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = true;
			main_UI.bannerView.Hide();
			if(food_val ==0)
			{
				// Each option adds a fixed amount capped at tot_food: 120 for 200, 240 for 300,
				// 350 for 400, or a full refill for 500. E.g. 400 left plus 120 gives 520, capped
				// to 480.
				i_food += 120f;
				if(i_food>=tot_food)
				{
					i_food=tot_food;
				}
				cash_deduction(200,1);
			}
			else if(food_val == 1)
			{
				i_food += 240f;
				if(i_food>=tot_food)
				{
					i_food=tot_food;
				}
				cash_deduction(300,1);
				
			}
			else if(food_val == 2)
			{
				i_food += 350f;
				if(i_food>=tot_food)
				{
					i_food=tot_food;
				}

				cash_deduction(400,1);
				
			}
			else if(food_val == 3){
				
				i_food = tot_food;
				
				cash_deduction(500,1);
				
			}
			Invoke("ShowFood" , 10.0f);
		}
		
		public void food_back(){
			
			Time.timeScale = 1;
			food_panel.SetActive(false);
			Invoke("ShowFeul" , 10.0f);
			
			kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = true;
			
			main_UI.bannerView.Hide();
			
			Invoke("ShowFood" , 10.0f);
			
		}

		public void ShowFood(){
			
			food_point.SetActive(true);
		}


		void cash_deduction(int price,int item){

			// The check is strict, so a balance equal to the price, say 200 against 200, counts as
			// too little. It then shows the warning for item 0 (fuel) or item 1 (food).
			i_cash = PlayerPrefs.GetInt("TotalCash");

			if(i_cash>price){


				i_cash = i_cash - price;
				PlayerPrefs.SetInt("TotalCash",i_cash);

				main_menu_cash.GetComponent<Text>().text = i_cash.ToString ();
				food_panel_cash.GetComponent<Text>().text = i_cash.ToString ();

			}
			else
			{

				if(item == 0){

					feul_less_coin.SetActive(true);
				}
				else if(item == 1){
					food_less_coin.SetActive(true);
				}

			}
			// Scheduled in both cases; HideCoin clears both warnings after two scaled seconds.
			Invoke("HideCoin" , 2.0f);


		}

		void HideCoin(){
			food_less_coin.SetActive(false);
			feul_less_coin.SetActive(false);
		}

		public void skip(){
			
			Time.timeScale = 1;
			Application.LoadLevel ("level_end");

		}

		public void ShowAd(int val) {
			
			
			ShowOptions options = new ShowOptions();
			options.resultCallback = AdCallbackhandler;
			
			Advertisement.Show(zone,options);
			
			// Read by AdCallbackhandler to pick the reward: 0 refills fuel, 1 refills food.
			video = val;
			
		}


		
		//details for rewared ads 
		void AdCallbackhandler(ShowResult result)
		{
			// Only a finished ad grants a reward; a skipped or failed ad leaves the game slowed
			// with its panel showing.
			switch (result) {
			case ShowResult.Finished:

				Time.timeScale = 1;
				kgf_map[PlayerPrefs.GetInt("SelectTaxi")].GetComponent<KGFMapSystem>().enabled = true;
				main_UI.bannerView.Hide();
				if(video == 0){
					print("Robinnnnnn");
					is_stop = false;
					tot_time =360;
					i_time = tot_time;
					feul_finish_panel.SetActive(false);
					
				}
				else if(video == 1){
					
					is_food_stop =false;
					food_finish_panel.SetActive(false);
					// Lowers full food capacity to 270, which also changes later fill ratios and
					// the cap in food_buy.
					tot_food =270;
					i_food =tot_food;
				}
				break;
				
			case ShowResult.Skipped:
				break;
				
			case ShowResult.Failed:
				break;
			}
		}
	}
}

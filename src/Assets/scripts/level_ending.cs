/*
 * Runs the screen shown after a level. It opens the fail panel, plays an ad and offers retry, menu
 * and next buttons, while unlock raises the saved highest level and map. The ad choice prefers a
 * ready Unity video ad, then a loaded interstitial. Otherwise it shows the interstitial as soon as
 * its load completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class level_end : MonoBehaviour {
	
	public GameObject level_complete;
	public GameObject level_fail;
	private InterstitialAd interstitial;
	public AudioSource click;
	/// <summary>
	/// Hold the selected level and map and the saved highest level and map while unlock compares
	/// them.
	/// </summary>
	private int sl;
	private int sm;
	private int hl;
	private int hm;
	
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume=0f;
		}
		else
		{
	
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume=1f;
		}

		// The load request is sent just before the checks below, which is why the last branch
		// waits on OnAdLoaded.
		this.interstitial = new InterstitialAd(main_UI.InterstitialId);
		
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
		
		
		level_fail.SetActive (true);
		
		if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if (this.interstitial.IsLoaded()) {
			
			this.interstitial.Show();
		} 
		else
		{
			// If nothing is ready, the interstitial shows itself when its pending load finishes.
			this.interstitial.OnAdLoaded += (sender, args) => this.interstitial.Show();
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void next(){
		
		click_sound();
		
		// Unlike menu(), sets main_UI.isFromNext before loading the menu.
		main_UI.isFromNext = true;
		
		SceneManager.LoadScene("main_menu");
		
	}
	
	public void retry(){
		click_sound();
		SceneManager.LoadScene("game_play");
	}
	public void menu(){
		click_sound();
		SceneManager.LoadScene("main_menu");
	}
	
	public void click_sound(){
		
		if(PlayerPrefs.GetInt("Sound") == 1){
			
			click.Play();
			
		}
	}
	
	public void unlock(){
		
		sl = PlayerPrefs.GetInt ("SelectLevel");
		sm = PlayerPrefs.GetInt ("SelectMap");
		
		// Mode 1 tracks progress per map under HighestLevelM1 to M10, and mode 2 per story under
		// HighestLevelS1 to S3. Any other mode or number saves nothing.
		if(PlayerPrefs.GetInt ("SelectMode") == 1)
		{
			if(PlayerPrefs.GetInt ("SelectMap") == 1){
				
				hl = PlayerPrefs.GetInt("HighestLevelM1");
				
				// Saves only when the level beats the record: with 2 saved, finishing level 3
				// stores 3, while replaying level 2 leaves it.
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM1",sl);
				}
				
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 2){
				
				hl = PlayerPrefs.GetInt("HighestLevelM2");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM2",sl);
				}
				
				
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 3){
				hl = PlayerPrefs.GetInt("HighestLevelM3");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM3",sl);
				}
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 4){
				hl = PlayerPrefs.GetInt("HighestLevelM4");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM4",sl);
				}
				
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 5){
				
				hl = PlayerPrefs.GetInt("HighestLevelM5");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM5",sl);
				}
				
			}
			
			else if(PlayerPrefs.GetInt("SelectMap") == 6){
				
				hl = PlayerPrefs.GetInt("HighestLevelM6");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM6",sl);
				}
				
			}
			
			else if(PlayerPrefs.GetInt("SelectMap") == 7){
				
				hl = PlayerPrefs.GetInt("HighestLevelM7");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM7",sl);
				}
				
			}
			
			else if(PlayerPrefs.GetInt("SelectMap") == 8){
				
				hl = PlayerPrefs.GetInt("HighestLevelM8");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM8",sl);
				}
				
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 9){
				
				hl = PlayerPrefs.GetInt("HighestLevelM9");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM9",sl);
				}
				
			}
			else if(PlayerPrefs.GetInt("SelectMap") == 10){
				
				hl = PlayerPrefs.GetInt("HighestLevelM10");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelM10",sl);
				}
				
			}
			
			
			// Finishing level 5 raises HighestMap the same way. Maps 1, 3 and 5 also set
			// UnlockGun3, UnlockGun4 and UnlockGun5.
			if(sl == 5)
			{
				
				hm = PlayerPrefs.GetInt("HighestMap");
				if(sm >= hm+1)
				{
					
					PlayerPrefs.SetInt("HighestMap",sm);
				}
				
				if(sm == 1){
					
					PlayerPrefs.SetInt("UnlockGun3",1);
				}
				
				else if(sm ==3){
					
					
					PlayerPrefs.SetInt("UnlockGun4",1);
				}
				
				
				else if(sm == 5){
					
					
					PlayerPrefs.SetInt("UnlockGun5",1);
				}
				
				
			}
		}
	
	
		else if(PlayerPrefs.GetInt ("SelectMode") == 2){
			// These are separate ifs, but SelectStory holds one value, so at most one block runs.
			if(PlayerPrefs.GetInt ("SelectStory") == 1){
				
				hl = PlayerPrefs.GetInt("HighestLevelS1");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelS1",sl);
				}
			}
			
			if(PlayerPrefs.GetInt ("SelectStory") == 2){
				
				hl = PlayerPrefs.GetInt("HighestLevelS2");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelS2",sl);
				}
			}
			if(PlayerPrefs.GetInt ("SelectStory") == 3){
				
				hl = PlayerPrefs.GetInt("HighestLevelS3");
				
				if(sl >= hl+1)
				{
					
					PlayerPrefs.SetInt("HighestLevelS3",sl);
				}
				
			}
		}
		
		
	}

}

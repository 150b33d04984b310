/*
 * Lets the player browse a row of taxi models, buy the locked second and third ones with saved
 * cash, and move on to gameplay. The static gun_counter holds the shown index, and each change to
 * it also writes SelectTaxi for the level to read. Start resets the row to index 0 and requests an
 * interstitial one second later. got_to_next shows that interstitial if it has loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class gun_selection : MonoBehaviour {

	/// <summary>
	/// Only one entry is active at a time; indices 1 and 2 are locked by the UnlockTaxi2 and
	/// UnlockTaxi3 preferences.
	/// </summary>
	public GameObject[] guns;
	public GameObject next_btn;
	public GameObject back_btn;
	public GameObject loading;
	public GameObject select;
	private InterstitialAd interstitial;
	public AudioSource click;

	public GameObject cashBar;
	public GameObject cashBarText;
	public GameObject buyBtn;
	public GameObject not_enough_cash;

	public GameObject  total_cash;
	private int coin_value;
	// Use this for initialization
	void Start () {
		
		not_enough_cash.SetActive(false);
		


		total_cash.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();

		coin_value =0;
		gun_counter = 0; 
		for(int i=0;i<guns.Length;i++){
			
			guns[i].SetActive(false);
		}
		guns[gun_counter].SetActive(true);


		back_btn.GetComponent<Button>().interactable = false;

		cashBar.SetActive(false);

		buyBtn.SetActive(false);


		Invoke("Adini", 1);


		PlayerPrefs.SetInt("SelectTaxi",0);

	}
	void Adini(){
		this.interstitial = new InterstitialAd(main_UI.InterstitialId);
		
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void next_gun(){
		
		click_sound();
		
		
		// Stops at the last index, so pressing next there only redraws the same model.
		if(gun_counter<guns.Length-1){
			
			gun_counter ++;
		}
		
		for(int i=0;i<guns.Length;i++){
			
			guns[i].SetActive(false);
		}
		
		guns[gun_counter].SetActive(true);
		PlayerPrefs.SetInt("SelectTaxi",gun_counter);
		
		
		// A locked model shows its price and the buy button and hides select; an unlocked one
		// shows select instead. Index 0 needs no branch, since next_gun never lands on it.
		if(gun_counter == 1){
			if(PlayerPrefs.GetInt("UnlockTaxi2") == 0)
			{
				coin_value = 5000;
				cashBar.SetActive(true);
				select.SetActive(false);
				cashBarText.GetComponent<Text>().text = coin_value.ToString ();

				buyBtn.SetActive(true);
			}
			else 
			{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}
		}
	
		else if(gun_counter == 2){
			if(PlayerPrefs.GetInt("UnlockTaxi3") == 0)
			{
				coin_value = 7500;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString ();

				buyBtn.SetActive(true);
				select.SetActive(false);
			}
			else
			{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}

		// Reaching the last index disables next; moving from 0 to 1 re-enables back.
		if(gun_counter == guns.Length-1){
			
			next_btn.GetComponent<Button>().interactable = false;
			
		}
		
		if(gun_counter == 1){
			
			back_btn.GetComponent<Button>().interactable = true;
			
		}
		
	}
	
	public void back_gun(){
		
		click_sound();
		
		
		if(gun_counter >= 1){
			
			gun_counter --;
		}
		
		for(int i=0;i<guns.Length;i++){
			
			guns[i].SetActive(false);
		}
		
		guns[gun_counter].SetActive(true);
		
		PlayerPrefs.SetInt("SelectTaxi",gun_counter);
		
		if(gun_counter == 0)
		{
			cashBar.SetActive(false);
			buyBtn.SetActive(false);
			select.SetActive(true);
		}
		else if(gun_counter == 1){
			if(PlayerPrefs.GetInt("UnlockTaxi2") == 0)
			{	
				coin_value = 5000;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString ();

				buyBtn.SetActive(true);
				select.SetActive(false);
			}
			else
			{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}
		}

		else if(gun_counter == 2){
			if(PlayerPrefs.GetInt("UnlockTaxi3") == 0)
			{	
				coin_value = 7500;
				cashBar.SetActive(true);
				cashBarText.GetComponent<Text>().text = coin_value.ToString ();

				buyBtn.SetActive(true);
				select.SetActive(false);
			}
			else
			{
				cashBar.SetActive(false);
				buyBtn.SetActive(false);
				select.SetActive(true);
			}

		}
		
		// Stepping back from the last index re-enables next; reaching 0 disables back.
		if(gun_counter == guns.Length-2){
			
			next_btn.GetComponent<Button>().interactable = true;
			
		}
		
		if(gun_counter == 0){
			
			back_btn.GetComponent<Button>().interactable = false;
			
		}
		
		
	}

	public void buy_Gun(){
		click_sound();



		// Cash equal to the price is enough: with 5000 saved, the 5000 model is bought, leaving 0.
		if(gun_counter == 1 && PlayerPrefs.GetInt("UnlockTaxi2") == 0)
		{
			coin_value = 5000;

			if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
				
				purchase_gun(coin_value);
				
				PlayerPrefs.SetInt("UnlockTaxi2",1);
			
				select.SetActive(true);
			}
			
			else
			{
				// The warning shows for two scaled seconds before RemoveCashImage hides it.
				not_enough_cash.SetActive(true);
				Invoke("RemoveCashImage", 2f);
			}
		}
		else if(gun_counter == 2 && PlayerPrefs.GetInt("UnlockTaxi3") == 0)
		{
			coin_value = 7500;

			if(coin_value <= PlayerPrefs.GetInt("TotalCash")){
				
				purchase_gun(coin_value);
				
				PlayerPrefs.SetInt("UnlockTaxi3",1);

				select.SetActive(true);
			}
			
			else
			{
				not_enough_cash.SetActive(true);
				Invoke("RemoveCashImage", 2f);
			}
		}
	}

	void RemoveCashImage(){
		
		not_enough_cash.SetActive(false);
	}

	void purchase_gun(int price){
		click_sound();
		cashBar.SetActive(false);
		buyBtn.SetActive(false);
		// Deducts from the saved total and redisplays it; the caller records the unlock
		// afterwards.
		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-price);
		total_cash.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
	}
	
	
	public  static int gun_counter=0;
	public void got_to_next(){
		click_sound();
		loading.SetActive(true);
		// The scene loads four seconds later whether or not an ad shows. The interstitial is
		// preferred, with a Unity video ad as fallback.
		Invoke("LoadNext" , 4f);

		if(this.interstitial.IsLoaded()){
			interstitial.Show();
		}
		else if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
	}
	
	
	void LoadNext(){
		SceneManager.LoadScene("game_play");
		main_UI.bannerView.Hide();
		
	}
	
	public void click_sound(){
		// Plays only when Sound is exactly 1.
		if(PlayerPrefs.GetInt("Sound") == 1){
			
			click.Play();
			
		}
	}
}

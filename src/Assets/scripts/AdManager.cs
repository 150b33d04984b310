/*
 * Shows a rewarded video ad from the "rewardedVideo" placement through ShowAd, and the result
 * arrives later in AdCallbackhandler. Only a fully watched ad pays out: 600 is added to the
 * TotalCash value in PlayerPrefs and the new total is written to cash_text. Skipped or failed ads
 * change nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdManager : MonoBehaviour {
	public GameObject cash_text;
	private int i_cash;
	
	
	private string  zone = "rewardedVideo";
	// Use this for initialization
	void  Awake () {
		i_cash = 0;
		zone="rewardedVideo";
	}
	public void  ShowAd () {
	ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show(zone,options);
	}
	//details for rewared ads 
	void AdCallbackhandler(ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			// Reads the stored total fresh each time instead of using i_cash, so a stored 1000
			// becomes 1600.
			i_cash = PlayerPrefs.GetInt("TotalCash")+600;
			PlayerPrefs.SetInt("TotalCash",i_cash);
			// cash_text must carry a Text component.
			cash_text.GetComponent<Text>().text = i_cash.ToString ();
			break;
			
		case ShowResult.Skipped:
			break;
			
		case ShowResult.Failed:
			break;
		}
	}
}

/*
 * Drives the game's main menu scene. On start it initializes Unity Ads and AdMob, requests a top
 * banner and an interstitial, seeds or reads the saved cash balance and restores the music state.
 * All panels are first hidden. A fresh entry shows the loading panel for three seconds before the
 * main menu and tries to show an ad, while an entry flagged by isFromNext calls set_btn on
 * level_selection instead. Button handlers switch panels, open store pages, toggle background
 * music volume and persist choices in the PlayerPrefs keys "Sound" and "ShowGDPR".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class main_UI : MonoBehaviour
{

    // Ad
    public static string BannerId = null;
    public static string InterstitialId;
    public static BannerView bannerView;
    InterstitialAd interstitial;

    public AudioSource click;
    public GameObject loading_panel;
    public GameObject main_menu_panel;
    public GameObject exit_panel;
    public GameObject sound_on;
    public GameObject soundOff;
    public GameObject car_selection_pannel;
    public GameObject vehicle_sel_cash;
    private int i_cash;
    public static bool isFromNext;
    private int hm;

    // music

    public static bool is_music;
    private int hmode;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_GAME_ID");

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        BannerId = "YOUR_ADMOB_BANNER_ID";
        InterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

        bannerView = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Top);
        interstitial = new InterstitialAd(InterstitialId);

        AdRequest request = new AdRequest.Builder().Build();

        // Load a banner ad.
        bannerView.LoadAd(request);

        // Load an interstitial ad.
        interstitial.LoadAd(request);

        // "StartCash" works as a first-run marker: GetInt returns 0 for a missing key, so the
        // first launch sets it to 1 and grants 300 TotalCash, and later launches only read the
        // stored balance.
        if (PlayerPrefs.GetInt("StartCash") == 0)
        {
            PlayerPrefs.SetInt("StartCash", 1);
            PlayerPrefs.SetInt("TotalCash", 300);
            i_cash = PlayerPrefs.GetInt("TotalCash");
        }
        else
        {
            i_cash = PlayerPrefs.GetInt("TotalCash");
        }
        vehicle_sel_cash.GetComponent<Text>().text = i_cash.ToString();

        
        // is_music is static and starts false, so only the first Start in a run forces the music
        // on and writes Sound=1. Later Starts follow the saved Sound value, where 0 mutes and any
        // other value plays.
        if (is_music == false)
        {
            is_music = true;
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
            PlayerPrefs.SetInt("Sound", 1);
            soundOff.SetActive(false);
            sound_on.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0f;
                soundOff.SetActive(true);
                sound_on.SetActive(false);
            }
            else
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
                soundOff.SetActive(false);
                sound_on.SetActive(true);
            }
        }
        // WaitForSeconds in show_main_menu uses scaled time, so a timeScale of 0 would keep the
        // loading panel up forever.
        Time.timeScale = 1;
        car_selection_pannel.SetActive(false);
        main_menu_panel.SetActive(false);
        loading_panel.SetActive(false);
        

        // isFromNext is cleared here so that the next Start takes the loading path again.
        if (isFromNext == false)
        {
            loading_panel.SetActive(true);
            StartCoroutine("show_main_menu");
            showAd();
        }
        else
        {
            isFromNext = false;

            GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Tries the AdMob interstitial first, then the Unity Ads "video" placement. If neither is
    /// ready, it subscribes a handler that shows the interstitial once it finishes loading.
    /// </summary>
    private void showAd()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show("video");
            }
            else
            {
                this.interstitial.OnAdLoaded += (sender, args) => this.interstitial.Show();
            }
        }
    }

    private IEnumerator show_main_menu()
    {
        yield return new WaitForSeconds(3f);
        
        
        main_menu_panel.SetActive(true);
        loading_panel.SetActive(false);
    }

    public void play()
    {
        click_sound();
        main_menu_panel.SetActive(false);
        car_selection_pannel.SetActive(true);

    }

    public void rate_us()
    {
        click_sound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.taxi.driver.game");
    }

    public void more_game()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }
    public void exit()
    {
        main_menu_panel.SetActive(false);
        exit_panel.SetActive(true);
        click_sound();
    }

    /// <summary>
    /// Mutes the music, shows the soundOff icon and stores Sound=0; sound_off_func does the
    /// reverse.
    /// </summary>
    public void sound_on_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0f;
        soundOff.SetActive(true);
        sound_on.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);
    }

    public void sound_off_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
        soundOff.SetActive(false);
        sound_on.SetActive(true);
        PlayerPrefs.SetInt("Sound",1);
    }

    public void yes()
    {
        Application.Quit();
        click_sound();
    }

    public void no()
    {
        main_menu_panel.SetActive(true);
        exit_panel.SetActive(false);
        click_sound();
    }

    public void back_from_modeSelection()
    {
        click_sound();
        main_menu_panel.SetActive(true);
        car_selection_pannel.SetActive(false);
    }

    /// <summary>
    /// The shop is a Canvas on the "GunSelection" object that is enabled and disabled, rather than
    /// a panel toggled with SetActive; back_from_Shop undoes this.
    /// </summary>
    public void goToShop()
    {
        main_menu_panel.SetActive(false);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = true;
    }

    public void back_from_Shop()
    {
        print("AA");
        main_menu_panel.SetActive(true);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// Like privacy_policy, this continues into the loading-then-menu path of a fresh Start and
    /// stores ShowGDPR=1. privacy_policy2 only stores the flag and opens the page.
    /// </summary>
    public void GDPR_no()
    {
        loading_panel.SetActive(true);
        StartCoroutine("show_main_menu");
        showAd();
        PlayerPrefs.SetInt("ShowGDPR",1);
    }
    public void privacy_policy()
    {
        loading_panel.SetActive(true);
        StartCoroutine("show_main_menu");
        showAd();
        Application.OpenURL("http://studio.example/privacy-policy/");
        PlayerPrefs.SetInt("ShowGDPR",1);
    }
    public void privacy_policy2()
    {
        PlayerPrefs.SetInt("ShowGDPR",1);
        Application.OpenURL("http://studio.example/privacy-policy/");
    }

    /// <summary>
    /// The click plays only when Sound is exactly 1, so a missing key (read as 0) stays silent.
    /// </summary>
    public void click_sound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
    }
}

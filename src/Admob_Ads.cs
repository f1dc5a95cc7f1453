/*
 * Runs the Google Mobile Ads banner, interstitial and rewarded video for a scene and turns a
 * watched rewarded video into an in-game reward. OnEnable creates the banner and hides it at once,
 * then requests the interstitial after 0.5 s and the rewarded video after 1 s. OnDisable removes
 * the video handlers and destroys the banner and interstitial. A PlayerPrefs value of 1 under
 * IsRemoveAds skips the banner and interstitial, but not the rewarded video. Callers pass a bonus
 * type string that is stored in PlayerPref.RewardedBonusType, and the reward handler reads it
 * later to decide what to grant.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GUIAnimatorInternals;
public class Admob_Ads : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened Admob_Ads; other scripts reach the
    /// ad calls through it.
    /// </summary>
    public static Admob_Ads instance;

    /// <summary>
    /// The children RewardText, grenade, armor, medal and cash are found under this object by name
    /// when a menu reward is granted.
    /// </summary>
    public GameObject RewardAds;
    public GameObject RewardAds_panal;

    private string BannerAdsId = "<banner-ad-unit-id>";

    private string InterstialAdsId = "<interstitial-ad-unit-id>";

    private string vedioAdsId = "<rewarded-video-ad-unit-id>";

    /// <summary>
    /// Stays null while IsRemoveAds is 1; show_BannerAds and hide_BannerAds return before touching
    /// it in that case.
    /// </summary>
    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Holds the shared RewardBasedVideoAd.Instance and is null until RequestRewardBasedVideo first
    /// runs, which ShowVedioAds checks.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnEnable()
    {
        RequestBanner();
        // Invoke finds the method by its string name, so renaming RequestInterstitialAd or
        // RequestRewardBasedVideo needs these strings changed too.
        Invoke("RequestInterstitialAd", 0.5f);
        Invoke("RequestRewardBasedVideo", 1);
    }

    private void OnDisable()
    {
        // The rewarded video is shared across scenes, so a handler of an ended scene must not stay.
        RewardBasedVideoAd.Instance.OnAdLoaded -= HandleOnAdLoaded;
        RewardBasedVideoAd.Instance.OnAdOpening -= HandleOnAdOpening;
        RewardBasedVideoAd.Instance.OnAdClosed -= HandleOnAdClose;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleOnFailedtoload;
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        // OnEnable requests a new banner and interstitial, so the old ones are released here.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    private void RequestBanner()
    {
        // GetInt returns 0 for a missing key, so ads run until something stores 1 under
        // IsRemoveAds.
        if (PlayerPrefs.GetInt("IsRemoveAds") == 1)
        {
            return;
        }
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(BannerAdsId, AdSize.Banner, AdPosition.Bottom);

        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);
        // The banner loads hidden; screens call show_BannerAds when they want it visible.
        hide_BannerAds();
    }

    public void show_BannerAds()
    {
        if (PlayerPrefs.GetInt("IsRemoveAds") == 1)
        {
            return;
        }
        bannerView.Show();
    }

    public void hide_BannerAds()
    {
        if (PlayerPrefs.GetInt("IsRemoveAds") == 1)
        {
            return;
        }
        bannerView.Hide();
    }

    void RequestInterstitialAd()
    {
        if (PlayerPrefs.GetInt("IsRemoveAds") == 1)
        {
            return;
        }
        // Each request makes a fresh InterstitialAd and replaces the field.
        interstitial = new InterstitialAd(InterstialAdsId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void showInterstitial()
    {
        if (PlayerPrefs.GetInt("IsRemoveAds") == 1)
        {
            return;
        }
        // If the ad has not loaded yet, the call does nothing and no new request is made, so the
        // pending load carries on.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Requesting right after Show puts a new object in the field, so a later call can show
            // the next ad once it loads.
            RequestInterstitialAd();
        }
    }

    /// <summary>
    /// Waits in real time, as the screens that call this stop time at once.
    /// </summary>
    public IEnumerator Delay_ShowInterStitial(float delay)
    {
        // The body only runs when started with StartCoroutine; calling the method alone just
        // builds the iterator.
        yield return new WaitForSecondsRealtime(delay);
        showInterstitial();
    }

    void RequestRewardBasedVideo()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, vedioAdsId);

        // Removing each handler before adding it keeps one subscription per event, since
        // RewardBasedVideoAd.Instance is shared and this method runs on every OnEnable and each
        // time a video closes.
        rewardBasedVideo.OnAdLoaded -= HandleOnAdLoaded;
        rewardBasedVideo.OnAdOpening -= HandleOnAdOpening;
        rewardBasedVideo.OnAdClosed -= HandleOnAdClose;
        rewardBasedVideo.OnAdFailedToLoad -= HandleOnFailedtoload;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;

        rewardBasedVideo.OnAdLoaded += HandleOnAdLoaded;
        rewardBasedVideo.OnAdOpening += HandleOnAdOpening;
        rewardBasedVideo.OnAdClosed += HandleOnAdClose;
        rewardBasedVideo.OnAdFailedToLoad += HandleOnFailedtoload;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    public void ShowVedioAds(string bonusType)
    {
        // Stored before the video shows because the rewarded event fires later and reads it. It
        // also stays set for later calls to the parameterless overload.
        PlayerPref.RewardedBonusType = bonusType;
        ShowVedioAds();
    }

    /// <summary>
    /// Does nothing once the game is over. A loaded video is shown and the next one is asked for
    /// when it closes; with none loaded, one is asked for now.
    /// </summary>
    public void ShowVedioAds()
    {
        if (PlayerPref.IsGameOver)
        {
            return;
        }
        // Null before the delayed request from OnEnable has run, so a call that early starts a
        // request instead of showing anything.
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            return;
        }
        RequestRewardBasedVideo();
    }

    public void HandleOnFailedtoload(object sender, EventArgs args)
    {
        
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        
    }

    public void HandleOnAdOpening(object sender, EventArgs args)
    {
        print("OnAdLoaded event received.");
    }

    public void HandleOnAdClose(object sender, EventArgs args)
    {
        // Loading again on close keeps a video ready for the next show and resubscribes the
        // handlers.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("Sam Doe  out=   "+PlayerPref.RewardedBonusType);

        // Menu cases show the reward panel, raise and save a total, then refresh the menu through
        // MM_manager.ResetDoler. Playmode cases hand the work to ExtraItemADs or GP_manager on
        // this same GameObject. An unmatched string grants nothing.
        switch (PlayerPref.RewardedBonusType)
        {
            case "Cash":
                RewardAds_panal.SetActive(true);
                // For example, with TotalDoller at 100, a Cash reward makes it 115 and saves 115
                // under the key TotalDoller.
                RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "Cash + 15";
                // The panel is reused, so every icon is set: only the one matching the reward
                // stays visible.
                RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
                RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
                RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
                RewardAds.transform.FindChild("cash").gameObject.SetActive(true);
                PlayerPref.TotalDoller += 15;
                PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                gameObject.GetComponent<MM_manager>().ResetDoler();
                break;

            case "Medal":
                RewardAds_panal.SetActive(true);
                RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "Medal + 3";
                RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
                RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
                RewardAds.transform.FindChild("medal").gameObject.SetActive(true);
                RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
                PlayerPref.TotalMedal += 3;
                PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
                // The menu refresh runs for medals too, so the shown totals match the saved
                // values.
                gameObject.GetComponent<MM_manager>().ResetDoler();
                break;

            case "Grenade":
                RewardAds_panal.SetActive(true);
                RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "Grenade + 1";
                RewardAds.transform.FindChild("grenade").gameObject.SetActive(true);
                RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
                RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
                RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
                PlayerPref.TotalGrenade++;
                // The grenade total is stored under the key TotalGarnade, so code that reads it
                // back must use that exact key.
                PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
                gameObject.GetComponent<MM_manager>().ResetDoler();
                break;

            case "Armor":
                RewardAds_panal.SetActive(true);
                RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "Armor + 1";
                RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
                RewardAds.transform.FindChild("armor").gameObject.SetActive(true);
                RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
                RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
                PlayerPref.TotalArmor++;
                PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
                gameObject.GetComponent<MM_manager>().ResetDoler();
                break;
            
            case "Playmode_Health":
                // The health and bullet rewards are granted entirely by ExtraItemADs, and nothing
                // is saved here.
                gameObject.GetComponent<ExtraItemADs>().HealthAdsByVedioAds();
                break;

            case "Playmode_Bullet":
                gameObject.GetComponent<ExtraItemADs>().BulletAdsByVedioAds();
                break;

            case "Playmode_Grenade":
                print("Sam Doe  in1=   " + PlayerPref.RewardedBonusType);
                PlayerPref.TotalGrenade++;
                PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
                // Unlike the menu cases, this saves the new grenade total and then has
                // ExtraItemADs and GP_manager apply it during play. GetComponent expects both
                // components on this GameObject.
                gameObject.GetComponent<ExtraItemADs>().FreeGrenade_in();
                gameObject.GetComponent<GP_manager>().GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString();
                
                print("Sam Doe  in2=   " + PlayerPref.RewardedBonusType);
                break;

            case "Playmode_Armor":
                PlayerPref.TotalArmor++;
                PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
                // Writes the new armor total to the on-screen counter before GP_manager shows the
                // armor effect.
                gameObject.GetComponent<GP_manager>().GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString();
                gameObject.GetComponent<GP_manager>().ArmorAdsShow();
                break;

            // An empty bonus type means no reward was chosen, so nothing is granted.
            case "":
                return;
        }
    }

}

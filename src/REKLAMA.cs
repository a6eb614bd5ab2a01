/*
 * Loads and shows Google Mobile Ads: an interstitial, a bottom banner and the shared rewarded
 * video ad. Start runs loadVideo for the interstitial first, then StartKK, which sets the static
 * Instance and keeps the object across scene loads. StartKK also subscribes to the rewarded
 * events, requests the banner and loads a reward. Other code reads the public flags: loadR,
 * rewardedLoaded and adShowed, which is set on reward and cleared on close or by resetAdShowed.
 * moe is written by Purchaser. testSTR keeps the latest status text.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;



public class REKLAMA : MonoBehaviour
{

    /// <summary>
    /// Created in StartKK, so calling ShowBanner or HideBanner before Start has run throws.
    /// </summary>
    private GoogleMobileAds.Api.BannerView bannerView;
    /// <summary>
    /// Assigned in StartKK, not Awake, so it stays null until this object's Start has run.
    /// </summary>
    public static REKLAMA Instance { get; set; }
    private string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private InterstitialAd interstitial;
    private string testSTR = "0";
    /// <summary>
    /// Set in the Inspector and passed to the BannerView constructor in StartKK.
    /// </summary>
    public string bannerID;
    private AdRequest request;

    private bool tester1;

    public string rewardedID;
    private RewardBasedVideoAd rewardView;
    public bool rewardedLoaded;


    public bool adShowed;
    public bool loadR;


    public bool moe;


    void Awake()
    {
    }

    void Start()
    {
        // loadVideo must run first, because loading() and ShowReklama use the interstitial it
        // creates.
        loadVideo();
        StartKK();
    }

    private void RequestBanner()
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        testSTR = "baner Failed to load: " + args.Message;
    }


    public void loadVideo()
    {
        adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        interstitial = new InterstitialAd(adUnitId);

        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        testSTR = adUnitId;
        // Two failure handlers are attached. HandlerOnAdFailedToLoad also calls LoadReward, so a
        // failed interstitial triggers a rewarded reload.
        interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(HandleOnAdFailedToLoad);
        interstitial.OnAdClosed += new EventHandler<EventArgs>(HandlerOnAdClosed);
        interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(HandlerOnAdFailedToLoad);
        interstitial.OnAdLeavingApplication += new EventHandler<EventArgs>(HandlerOnAdLeavingApplication);
        interstitial.OnAdLoaded += new EventHandler<EventArgs>(HandlerOnAdLoaded);
        interstitial.OnAdOpening += new EventHandler<EventArgs>(HandlerOnAdOpening);
    }

    public bool loading()
    {
        // Throws if loadVideo has not yet created the interstitial.
        return interstitial.IsLoaded();
    }

    public void ShowReklama()
    {
        if (interstitial.IsLoaded())
        {
            testSTR = "Ok!";
            interstitial.Show();
            // The interstitial and the rewarded ad share this flag.
            loadR = true;
        }
        else
        {
            testSTR = "Fail((";
            loadR = false;
        }
    }

    public void HandlerOnAdLoaded(object sender, EventArgs args)
    {
        loadR = true;
        // Recomputed on every load event from either ad, so it reflects the rewarded ad's real
        // state whichever ad fired.
        rewardedLoaded = rewardView != null && rewardView.IsLoaded();
        testSTR = "ad loaded";

    }


    public void StartKK()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        // The plugin's shared rewarded instance. Each call to StartKK adds another set of handlers
        // to it.
        rewardView = RewardBasedVideoAd.Instance;

        // Add event handlers
        rewardView.OnAdClosed += HandlerOnAdClosed;
        rewardView.OnAdFailedToLoad += HandlerOnAdFailedToLoad;
        rewardView.OnAdLeavingApplication += HandlerOnAdLeavingApplication;
        rewardView.OnAdLoaded += HandlerOnAdLoaded;
        rewardView.OnAdOpening += HandlerOnAdOpening;
        rewardView.OnAdRewarded += HandlerOnAdRewarded;
        rewardView.OnAdStarted += HandlerOnAdStarted;
        testSTR = "Admanger in start";

        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
        AdRequest requestBanner = new AdRequest.Builder().Build();
        bannerView.LoadAd(requestBanner);


        LoadReward();
    }

    public void LoadReward()
    {

        // Skips the request while an ad is already loaded, so repeated calls don't queue
        // duplicates.
        if (!rewardView.IsLoaded())
        {
            // create new ad
            rewardView.LoadAd(new AdRequest.Builder().Build(), rewardedID);
            testSTR = "Loading ad..";
        }
    }

    public void ShowRewardAd()
    {
        if (rewardView.IsLoaded())
        {
            Debug.Log("playing ad");
            rewardView.Show();
            tester1 = false;
        }

        testSTR = "playing ad : " + rewardView.IsLoaded();
    }

    public void disabVideo()
    {
    }


    public void ShowBanner()
    {
        bannerView.Show();
    }
    public void HideBanner()
    {
        bannerView.Hide();
    }


    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("OnAdLoaded event received.");
    }

    public void HandlerOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        testSTR = "Filed Loading Ad : " + args.Message;

        // Retries straight away after any failure, with no delay or retry limit.
        LoadReward();
    }

    public void HandlerOnAdOpening(object sender, EventArgs args)
    {

    }

    public void HandlerOnAdStarted(object sender, EventArgs args)
    {

    }

    public void HandlerOnAdClosed(object sender, EventArgs args)
    {
        // Runs when either ad closes, so a reward flag set earlier is cleared here.
        adShowed = false;
    }

    public void HandlerOnAdRewarded(object sender, Reward args)
    {
        testSTR = args.Amount + " " + args.Type;
        // Marks that the player earned the reward. It stays true until a close event or
        // resetAdShowed.
        adShowed = true;
    }

    public void HandlerOnAdLeavingApplication(object sender, EventArgs args)
    {
    }


    public void resetAdShowed()
    {
        adShowed = false;
    }
}

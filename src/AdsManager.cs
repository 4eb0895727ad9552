using UnityEngine;
using GoogleMobileAds.Api;
using System;
using ChartboostSDK;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{

    public static AdsManager instance;
    //banner view
    private BannerView bannerView;
    //interstaitial
    private InterstitialAd interstitial;
    //reward
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Picks which network ShowAd uses next: 0, 1 or 2.
    /// </summary>
    private int counter = 0;

    //Testing ads
    public enum Mode { Live, Test};
    [SerializeField]
    private Mode gameMode;
    public enum TestingDevice { galaxyE7, J7, galaxyTabA};
    public TestingDevice device;

    //Live No'
    [Header("Admob")]
    [Header("Android")]
    [Header("--------------------------------------------------------------------")]
    [Space(1)]
    public string androidAdmobAppId;
    public string androidAdmobBanner;
    public string androidAdmobInterstitial;
    //test No's
    private string androidAdmobTestAppId;
    private string androidAdmobTestBanner;
    private string androidAdmobTestInterstitial;
    [Header("iOS")]
    public string iosAdmobAppId;
    public string iosAdmobBanner;
    public string iosAdmobInterstitial;

    //test
    private string iosAdmobTestAppId;
    private string iosAdmobTestBanner;
    private string iosAdmobTestInterstitial;

    [Header("Android")]
    [Header("--------------------------------------------------------------------")]
    [Space(5)]
    [Space(1)]
    [Header("Unity3D")]
    public string androidUnityId;
    [Header("iOS")]
    public string iosUnityId;

    [Space(5)]
    [Header("--------------------------------------------------------------------")]
    private string appId;
    private string adUnitIdBanner;
    private string adUnitIdInterstitial;
    private string deviceID;
    private bool isTestMode;
    /// <summary>
    /// Awake fills the test IDs, the device ID and isTestMode so that Start can read them.
    /// </summary>
    private void Awake()
    {
        // The last AdsManager to wake becomes instance. Earlier ones stay alive.
        instance = this;
        //set test ids
        SetUpTestIds();
        //set pc device id
        SetTestDeviceID();



        if (gameMode == Mode.Test)
        {
            isTestMode = true;
        }
        else
        {
            isTestMode = false;
        }
    }
    // Use this for initialization
    void Start()
    {
        //auto cache chartboost ads
        Chartboost.setAutoCacheAds(true);
        //initialize admob
#if UNITY_IOS
        if (isTestMode)
        {
            appId = iosAdmobTestAppId;
        }
        else
        {
            appId = iosAdmobAppId;
        }
#else
        if (isTestMode)
        {
            appId = androidAdmobTestAppId;
        }
        else
        {
            appId = androidAdmobAppId;
        }
#endif
        //try admob connection
        try
        {
            // If Initialize throws, the banner and interstitial requests are skipped too. Each
            // network has its own try, so a failure in one does not block the others.
            MobileAds.Initialize(appId);
            RequestBanner();
            RequestInterstitial();
        }
        catch (Exception e)
        {
            Debug.LogError(e);


        }
        //try unity ad
        try
        {
            RequestUnityAd();
        }
        catch (Exception e)
        {
            Debug.LogError(e);


        }

        //register chartboost
        try
        {
            Chartboost.setAutoCacheAds(true);
        }
        catch (Exception e)
        {
            Debug.LogError(e);

        }


    }


    /// <summary>
    /// Sample ad unit IDs, chosen only when isTestMode is set.
    /// </summary>
    void SetUpTestIds()
    {
        androidAdmobTestAppId = "ca-app-pub-3940256099942544~3347511713";
        androidAdmobTestBanner = "ca-app-pub-3940256099942544/6300978111";
        androidAdmobTestInterstitial = "ca-app-pub-3940256099942544/1033173712";

        iosAdmobTestAppId = "ca-app-pub-3940256099942544~1458002511";
        iosAdmobTestBanner = "ca-app-pub-3940256099942544/2934735716";
        iosAdmobTestInterstitial = "ca-app-pub-3940256099942544/4411468910";

    }
    /// <summary>
    /// Any device value outside the three listed falls back to the last ID.
    /// </summary>
    void SetTestDeviceID()
    {
        if (device == TestingDevice.galaxyE7)
        {
            deviceID = "YOUR_GALAXY_E7_TEST_DEVICE_ID";
        }
        else if (device == TestingDevice.J7)
        {
            deviceID = "YOUR_J7_TEST_DEVICE_ID";
        }
        else if (device == TestingDevice.galaxyTabA)
        {
            deviceID = "YOUR_GALAXY_TAB_A_TEST_DEVICE_ID";
        }
        else
        {
            deviceID = "0123456789ABCDEF0123456789ABCDEF";
        }

    }
    /// <summary>
    /// Every AdMob request marks the simulator and deviceID as test devices, in live mode too.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice(deviceID)
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }
    /// <summary>
    /// Destroys any existing banner before making a new one, so only one banner view stays alive.
    /// The ad unit depends on isTestMode.
    /// </summary>
    public void RequestBanner()
    {
#if UNITY_IOS
        if (isTestMode)
        {
            adUnitIdBanner = iosAdmobTestBanner;
        }
        else
        {
            adUnitIdBanner = iosAdmobBanner;
        }
#else
        if (isTestMode)
        {
            adUnitIdBanner = androidAdmobTestBanner;
        }
        else
        {
            adUnitIdBanner = androidAdmobBanner;
        }
#endif
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        //create bannerview
        bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);

        //register for ad events
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Load outcomes and clicks are only logged.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        //load ad
        bannerView.LoadAd(CreateAdRequest());

    }
    /// <summary>
    /// Same replace-then-load pattern as RequestBanner, for the interstitial.
    /// </summary>
    public void RequestInterstitial()
    {
#if UNITY_IOS
        if (isTestMode)
        {
            adUnitIdInterstitial = iosAdmobTestInterstitial;
        }
        else
        {
            adUnitIdInterstitial = iosAdmobInterstitial;
        }
#else
        if (isTestMode)
        {
            adUnitIdInterstitial = androidAdmobTestInterstitial;
        }
        else
        {
            adUnitIdInterstitial = androidAdmobInterstitial;
        }
#endif

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        //init
        interstitial = new InterstitialAd(adUnitIdInterstitial);

        //register for admob events
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Interstitial outcomes are only logged. Nothing reloads after a close or failure.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load the interstitial with the request.
        interstitial.LoadAd(CreateAdRequest());
    }
    public void RequestUnityAd()
    {
#if UNITY_IOS
        Advertisement.Initialize(iosUnityId, true);
#else
        Advertisement.Initialize(androidUnityId, true);
#endif
    }
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void ShowBanner()
    {
        bannerView.Show();
    }
    /// <summary>
    /// Needs a banner from RequestBanner first, because bannerView starts null.
    /// </summary>
    public void HideBanner()
    {
        bannerView.Hide();
    }
    public void DesroyBanner()
    {
        bannerView.Destroy();
    }
    public void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    /// <summary>
    /// Rotates networks on each call: interstitial, then Chartboost, then Unity, then back to the
    /// start. For example, the fourth call goes to the interstitial again.
    /// </summary>
    public void ShowAd()
    {
        if (counter == 0)
        {
            counter = 1;
            ShowInterstitial();
        }
        else if (counter == 1)
        {
            counter = 2;
            ShowChartboost();
        }
        else
        {
            counter = 0;
            ShowUnityAd();
        }
    }

    /*
           * Admob Calbacks
           * ------------------------------------------------
           * 
           */
    //*******Banner*******
    //Called when an ad request has successfully loaded.
    public void HandleAdLoaded(object sender, EventArgs args)
    {

        MonoBehaviour.print("HandleAdLoaded event received");
    }

    //Called when an ad request failed to load.
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    //Called when an ad is clicked.
    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    //Called when the user is about to return to the application after clicking on an ad.
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    //Called when the ad click caused the user to leave the application.
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    //**********Interstial************

    //Called when an ad request has successfully loaded.
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    //Called when an ad request failed to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);

    }

    //Called when an ad is shown.
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    //Called when the ad is closed.
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    //Called when the ad click caused the user to leave the application.
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

}

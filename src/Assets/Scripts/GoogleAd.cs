/*
 * Keeps one ad manager alive across scene loads. It shows a bottom banner in some scenes and loads
 * interstitial ads that a coroutine can show. Awake keeps the first instance and starts an
 * interstitial load. The interstitial load callbacks set the static ready or fail flags, which
 * WaitForAd polls before it either shows the ad or requests a new one. Closing a shown
 * interstitial calls refreshInterstitial, so a new ad starts loading after each display.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class GoogleAd : MonoBehaviour {
    public string idInterstitialAndroid;
    public string idBannerAndroid;
    /// <summary>
    /// WaitForAd pings this address as a reachability check before it waits on the ad load.
    /// </summary>
    public string pingAddress = "74.125.224.72";
    private static BannerView bannerView;
    public static InterstitialAd interstitial;
    /// <summary>
    /// fail and ready are reset together by refreshInterstitial. The interstitial load callbacks
    /// set them, and the Jump button in WaitForAd can also set fail.
    /// </summary>
    private static bool fail = false;
    private static bool ready = false;
	private static bool bannerReady = false;
    /// <summary>
    /// The single surviving component. WaitForAd and refreshInterstitial dereference it, so Awake
    /// must have run first.
    /// </summary>
    static GoogleAd instance;

    void Awake() {
        DontDestroyOnLoad(transform.gameObject);
        // A copy of this object created by reloading a scene finds instance already set and
        // destroys itself, so only the first copy requests ads.
        if (instance != null) {
            Destroy(gameObject);
        } else {
            instance = this;
            refreshInterstitial();
            Debug.Log("requesting");
        }
    }

    void OnLevelWasLoaded() {
        string currentLevelName = Application.loadedLevelName;

        // The banner appears only in scenes named "Menu" or "Main". Any other scene hides an
        // existing banner without destroying it, so RequestBanner later just shows it again.
        if (currentLevelName == "Menu" || currentLevelName == "Main") {
            RequestBanner(GoogleMobileAds.Api.AdPosition.Bottom);
        } else if (bannerView != null) {
            bannerView.Hide(); 
        }
    }

    public enum states {
        StartAd,
        GameOverAd
    };

    public static void ShowBan() {
        bannerView.Show();
    }

    // Use this for initialization
    void Start() {

    }

    /// <summary>
    /// Runs as a coroutine that checks its limits once per frame, timed from its start. The first
    /// loop waits up to 5 seconds for the ping to finish and leaves early if the ad has already
    /// loaded. The second loop runs only when the ping time is not -1, and waits until the load
    /// succeeds or fails, or until 15 seconds have passed since the start. Example: the ping
    /// finishes at 0.4 s and the ad loads at 3 s, so the ad is shown at about 3 s. If nothing has
    /// loaded by 15 s, refreshInterstitial restarts the load and nothing is shown.
    /// </summary>
    public static IEnumerator WaitForAd() {

        float startTime = Time.time;

        Ping GooglePing = new Ping(instance.pingAddress);

        while (!GooglePing.isDone && (Time.time - startTime < 5)) {
            if (ready) {
                break;
            }
            yield return null;
        }

        Debug.Log("ping: " + GooglePing.time);

        if (GooglePing.time != -1) {
            while (!ready && !fail && Time.time - startTime < 15) {
                yield return new WaitForSeconds(0);

                // Pressing Jump during the second wait sets fail. That ends the wait and leads to
                // refreshInterstitial instead of showing the ad.
                if (Input.GetButtonDown("Jump")) { // shhhhhh developer secret
                    fail = true;
                }

                Debug.Log("checking");
            }
        }

            if (ready) {
                ShowInterstitial();
                Debug.Log("showing ad");
            } else {
                refreshInterstitial();
            }
    }

    public static void refreshInterstitial() {
        // Both flags are cleared before the new request, so the previous ad's result does not end
        // the next wait.
        fail = false;
        ready = false;
        instance.RequestInterstitial();
    }

    private void RequestBanner(GoogleMobileAds.Api.AdPosition adPos) {

		string adUnitId = idBannerAndroid;

        // The banner is created once. Later calls only show the existing view and send no new ad
        // request.
        if (bannerView != null) {
            bannerView.Show();
        } else {
            // Create a smart banner at the given position.
            bannerView = new BannerView(adUnitId, AdSize.SmartBanner, adPos);
            bannerView.AdLoaded += HandleAdLoaded;
            bannerView.AdFailedToLoad += HandleAdFailedToLoad;
            bannerView.AdOpened += HandleAdOpened;
            bannerView.AdClosing += HandleAdClosing;
            bannerView.AdClosed += HandleAdClosed;
            bannerView.AdLeftApplication += HandleAdLeftApplication;

            // Create an empty ad request.
            AdRequest request = createAdRequest();

            // Load the banner with the request.
            bannerView.LoadAd(request);
        }
    }

    public void RequestInterstitial() {
        string adUnitId = idInterstitialAndroid;

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Create an empty ad request.
        AdRequest request = createAdRequest();
        // Load the interstitial with the request.

        interstitial.LoadAd(request);
    }

    private static AdRequest createAdRequest() {
        // Create an empty ad request.
        return new AdRequest.Builder()
            // Add the test device IDs (replace with your own device IDs).
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("3C231769ECC0A85F")  // My test device.
            .TagForChildDirectedTreatment(false)
            .Build();
    }

    public static void ShowInterstitial() {
        // Shows the ad only if the SDK reports it loaded. Otherwise it just logs and leaves the
        // flags unchanged.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        } else {
            print("interstitial not ready yet");
        }
    }

    #region AD callbacks

    /// <summary>
    /// The banner handlers only log. Banner visibility is driven by scene loads alone.
    /// </summary>
    public void HandleAdLoaded(object sender, System.EventArgs args) {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args) {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args) {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args) {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args) {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callbacks

    public static void HandleInterstitialLoaded(object sender, System.EventArgs args) {
        print("HandleInterstitialLoaded event received.");
        ready = true;
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        fail = true;
    }

    public static void HandleInterstitialOpened(object sender, System.EventArgs args) {
        print("HandleInterstitialOpened event received");
    }

    static void HandleInterstitialClosing(object sender, System.EventArgs args) {
        print("HandleInterstitialClosing event received");
    }

    public static void HandleInterstitialClosed(object sender, System.EventArgs args) {
        print("HandleInterstitialClosed event received");
        // Reloading after a close keeps an interstitial loading for the next WaitForAd.
        refreshInterstitial();
    }

    public static void HandleInterstitialLeftApplication(object sender, System.EventArgs args) {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

}

/*
 * Static wrapper over the AdMob Android plugin for one bottom banner and full-screen
 * interstitials. Start picks the banner and interstitial IDs by whether a Resources asset at
 * Prefabs/ChinaVersion exists, so it must run before Init, which passes the banner ID to the
 * plugin only once.
 */
using UnityEngine;

public class AdMobManager : MonoBehaviour {

    static string id = null;
    static string fullID;

    static bool init = false;
    static bool created = false;

    // Use this for initialization
    void Start() {
        if (null == Resources.Load("Prefabs/ChinaVersion")) {
            id = "YOUR_ADMOB_BANNER_ID";
            fullID = "YOUR_ADMOB_INTERSTITIAL_ID";
        } else {
            id = "YOUR_CHINA_ADMOB_BANNER_ID";
            fullID = "YOUR_CHINA_ADMOB_INTERSTITIAL_ID";
        }
    }

    public static void Init() {
        if (init) {
            return;
        }

        AdMobAndroid.init(id);

        init = true;
    }

    public static void CreateBanner() {
        AdMobAndroid.createBanner(id, AdMobAndroidAd.BANNER, AdMobAdPlacement.BOTTOM_CENTER);
    }

    public static void Show() {
        print("Show");
        // The first Show creates the banner. Later calls unhide the existing one instead of
        // creating another, because Hide only hides it.
        if (created == false) {
            CreateBanner();
            created = true;
        } else {
            AdMobAndroid.hideBanner(false);
        }
    }

    public static void Hide() {
        print("Hide");
        AdMobAndroid.hideBanner(true);
    }

    /// <summary>
    /// An interstitial must be requested, then polled with isInterstitialReady before
    /// DisplayInterstitial is called. GameManager.DisplayFullAd does that polling.
    /// </summary>
    public static void RequestInterstitial() {
        AdMobAndroid.requestInterstital(fullID);
    }

    public static bool isInterstitialReady() {
        return AdMobAndroid.isInterstitalReady();
    }
    public static void DisplayInterstitial() {
        AdMobAndroid.displayInterstital();
    }
}

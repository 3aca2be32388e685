// Stand-in for the AdMob ad network plug-in for Android: prints what the device would show.
using System;

public enum AdMobAndroidAd {
    BANNER,
}

public enum AdMobAdPlacement {
    BOTTOM_CENTER,
}

public static class AdMobAndroid {
    static bool interstitialReady;

    public static void init(string publisherId) {
        Console.WriteLine("AdMob: init " + publisherId);
    }

    public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
        Console.WriteLine("AdMob: banner shown");
    }

    public static void hideBanner(bool shouldHide) {
        Console.WriteLine(shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown");
    }

    public static void requestInterstital(string unitId) {
        Console.WriteLine("AdMob: interstitial requested");
        // Ready at once in this stub; the real plug-in becomes ready only after the ad has loaded
        // over the network.
        interstitialReady = true;
    }

    public static bool isInterstitalReady() {
        return interstitialReady;
    }

    public static void displayInterstital() {
        Console.WriteLine("AdMob: interstitial shown");
        interstitialReady = false;
    }
}

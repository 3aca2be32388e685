/*
 * Downloads remote configuration and a link banner image when the menu starts. StartUpdate runs
 * the Config download to completion, then fetches the image from the config's LinkButton url, then
 * calls the finished callback. Start initialises ads.
 */
using UnityEngine;
using System.Collections;

public class Updater : MonoBehaviour {

    public Texture txBanner;

    public delegate void delegateFinishedUpdate();

	public Texture GetBannerTexture(){
		return txBanner;
	}
	
	
    public IEnumerator StartUpdate(delegateFinishedUpdate function = null) {
        Config config = GetComponent<Config>();
        yield return StartCoroutine(config.Download());

        string url = config.GetValue("LinkButton", "url");
        yield return StartCoroutine(DownloadBanner(url));

        string id = SR.Config.GetValue("AdMob", "id");
        string strMode = SR.Config.GetValue("AdMob", "mode");

        if (function != null) {
            function();
        }
    }

    IEnumerator DownloadBanner(string url) {
        WWW www = new WWW(url);
        yield return www;

        print("DownloadBanner : www.error = " + www.error);

        // On a download error txBanner keeps its earlier value, which may be null, and in that
        // case MainView leaves the banner out.
        if (www.error != null) {
        } else {
            txBanner = www.texture;
        }
    }

    void Start() {
        AdMobManager.Init();
    }

    // Update is called once per frame
    void Update() {
    }
}

/*
 * Builds the title screen once per cached view. It holds a 1424x800 background, a start button
 * that asks SRMainGUI for the stage screen, an optional social-page button and an optional link
 * banner. Each button plays this object's AudioSource when clicked.
 */
using UnityEngine;

public class MainView : View {

	Texture txBanner;

    // Use this for initialization
    void Start() {

    }


    public override DFElement GetView() {
        if (view == null) {

            view = new DFElement(DFGUI.LayOut.Center, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

            DFElement bg = new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 1424, 800), "SkyRacing-main/background_main-001");
            view.Add(bg);

            view.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(10, 521, 127, 157), "SkyRacing-main/bttn_start-01", new DFElement.delClicked(ClickedStartButton)));

            // The social button is left out when a Resources asset at Prefabs/ChinaVersion exists,
            // the same test AdMobManager uses.
            if (null == Resources.Load("Prefabs/ChinaVersion")) {
                view.Add(new DFImage(DFGUI.LayOut.Center, new Rect(-529, 197, 85, 86), "SkyRacing-main/bttn_facebook-01", new DFElement.delClicked(ClickedFacebookButton)));
            }

            // The banner needs a downloaded texture. Because the tree is cached, a texture that
            // arrives later only appears once Remove drops the view and it is rebuilt.
            if (null != SR.Updater.GetBannerTexture()) {
                view.Add(new DFImage(DFGUI.LayOut.Center, new Rect(-318, 195, 263, 88), SR.Updater.GetBannerTexture(), new DFElement.delClicked(ClickedRP3DLink)));
            }
        }

        return view;
    }

    public void ShowExit() {
        view.Show(true);
    }

    void ClickedStartButton(DFElement e) {
        Debug.Log("ClickedStartButton");
        SRMainGUI gui = GetComponent<SRMainGUI>();
        if (gui != null) {
            gui.ChangeState(SRMainGUI.State.Stage);
        }
        audio.Play();

    }
    void ClickedFacebookButton(DFElement e) {
        Debug.Log("ClickedFacebookButton");
        Application.OpenURL("http://www.facebook.com/examplegamestudio");
        audio.Play();
    }
    void ClickedRP3DLink(DFElement e) {
        // The target link comes from the LinkButton section of the config.
        Application.OpenURL(SR.Config.GetValue("LinkButton", "link"));
        audio.Play();
    }
}

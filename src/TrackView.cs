/*
 * Builds the track-select screen for the current stage, with a background, a back-to-stages button
 * and five track buttons in a grid of design coordinates. Unlock reads saved progress to decide
 * which tracks open. Clicking a track records it in SR.currentTrack and, when unlocked, asks
 * SRMainGUI to load the scene named stage plus SR.currentStage. The AudioSource added in Start
 * plays the click sound.
 */
using UnityEngine;

public class TrackView : View {
    private const int StageColCount = 3;
    private int StagePosX;
    private int StagePosY;

    protected TrackButton[] tbTracks;
    public AudioClip acUI;

    protected AudioSource audioUI;

    // Use this for initialization
    void Start() {
        audioUI = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        audioUI.clip = acUI;
        audioUI.volume = 1.0f;
    }

    public override DFElement GetView() {
        if (view != null) {
            return view;
        }

        view = new DFElement(DFGUI.LayOut.Center, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

        DFElement bg = new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 1424, 800), "SkyRacing_track-license/track_background(license)-01");
        view.Add(bg);

        DFElement t = view.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(-94, 15, 480, 60), "SkyRacing-track/track-01"));
        t.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(422, 0, 294, 60), "SkyRacing_track-license/stage_license-001"));

        view.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(-450, 76, 267, 80), "SkyRacing_track-license/bttn-stage-01", new DFElement.delClicked(ClickedBTBack)));

        tbTracks = new TrackButton[5];
        // Button indices start at 1, matching how GameManager.Retry reads SR.currentTrack.
        tbTracks[0] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, Rect2CenterTop(313, 245, 252, 156), "SkyRacing-track/bttn-track01-01", 1, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[1] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, Rect2CenterTop(630, 245, 252, 156), "SkyRacing-track/bttn-track02-01", 2, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[2] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, Rect2CenterTop(947, 245, 252, 156), "SkyRacing-track/bttn-track03-01", 3, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[3] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, Rect2CenterTop(313, 503, 252, 156), "SkyRacing-track/bttn-track04-01", 4, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[4] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, Rect2CenterTop(630, 503, 252, 156), "SkyRacing-track/bttn-track05-01", 5, new DFElement.delClicked(ClickedTrackButton)));

        Unlock();

        return view;
    }

    /// <summary>
    /// Turns a left edge on the 1424-wide design into an offset from the centred position. For x
    /// 313 and width 252, that is 313 - (1424 - 252) / 2 = -273.
    /// </summary>
    private Rect Rect2CenterTop(float x, float y, float width, float height) {
        return new Rect(x - (1424 - width) / 2, y, width, height);
    }

    protected void Unlock() {
        int unlockStage = Mathf.Max(0, PlayerPrefs.GetInt("UnlockStage"));

        // At least the first track is always open.
        int unlockTrack = Mathf.Max(1, PlayerPrefs.GetInt("UnlockTrack"));

        // A stage below the saved UnlockStage opens every track. For example, with UnlockStage 2,
        // stage 1 opens all five tracks, while stage 2 with UnlockTrack 3 opens only the first
        // three.
        if (SR.currentStage < unlockStage) {
            unlockTrack = tbTracks.Length;
        }

        for (int i = 0; i < unlockTrack; i++) {
            if (i < tbTracks.Length && tbTracks[i] != null) {
                tbTracks[i].ShowLock(false);
            }
        }
    }

    protected void ClickedBTBack(DFElement e) {
        SRMainGUI gui = GameObject.Find("Main Camera").GetComponent<SRMainGUI>();
        if (gui != null) {
            gui.ChangeState(SRMainGUI.State.Stage);
        }

        audioUI.Play();
    }

    protected void ClickedTrackButton(DFElement e) {
        Debug.Log("ClickedTrackButton");
        audioUI.Play();

        TrackButton b = (TrackButton)e;
        // currentTrack is written even when the button is locked; only the scene load is skipped.
        SR.currentTrack = b.index;
        print("SR.currentTrack = " + SR.currentTrack);
        if (!b.IsLock()) {
            SRMainGUI gui = GameObject.Find("Main Camera").GetComponent<SRMainGUI>();
            if (gui != null) {
                gui.LoadScene("stage" + SR.currentStage);
            }
        }

		// maxTrack follows the array size, so TrackView2 reports 6.
		SR.maxTrack = tbTracks.Length;
    }
}

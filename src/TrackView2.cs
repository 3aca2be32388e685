/*
 * Track-select layout with its own background and six hand-placed track buttons, the sixth
 * carrying index 6. It keeps TrackView's unlock rules, click handlers and sound. When the current
 * stage is below the saved UnlockStage all six tracks open, and any track click sets SR.maxTrack
 * to 6.
 */
using UnityEngine;

public class TrackView2 : TrackView {

    public override DFElement GetView() {
        if (view != null) {
            return view;
        }

        view = new DFElement(DFGUI.LayOut.Center, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

        DFElement bg = new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 1424, 800), "SkyRacing-track/track_background-02");
        view.Add(bg);

        DFElement t = view.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(-94, 15, 480, 60), "SkyRacing-track/track-01"));
        t.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(422, 0, 294, 60), "SkyRacing-track/stage_empty-001"));

        view.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(-450, 76, 267, 80), "SkyRacing_track-license/bttn-stage-01", new DFElement.delClicked(ClickedBTBack)));

        // Positions here are direct CenterTop offsets rather than Rect2CenterTop conversions.
        tbTracks = new TrackButton[6];
        tbTracks[0] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(-409, 213, 252, 156), "SkyRacing-track/bttn-track01-01", 1, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[1] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(-308, 379, 252, 156), "SkyRacing-track/bttn-track02-01", 2, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[2] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(-36, 176, 252, 156), "SkyRacing-track/bttn-track03-01", 3, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[3] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(266, 227, 252, 156), "SkyRacing-track/bttn-track04-01", 4, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[4] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(408, 408, 252, 156), "SkyRacing-track/bttn-track05-01", 5, new DFElement.delClicked(ClickedTrackButton)));
        tbTracks[5] = (TrackButton)view.Add(new TrackButton(DFGUI.LayOut.CenterTop, new Rect(7, 437, 252, 156), "SkyRacing-track/bttn-track_all-01", 6, new DFElement.delClicked(ClickedTrackButton)));

        // Unlock must run after the array is filled, because it walks tbTracks. UnlockTrack values
        // above 6 simply stop at the array end.
        Unlock();

        return view;
    }
}

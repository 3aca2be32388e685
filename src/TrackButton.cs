/*
 * Track-select button carrying a 1-based track index and a lock icon child. ShowLock toggles both
 * the icon and the IsLock flag that TrackView checks before loading a track.
 */
using UnityEngine;

public class TrackButton : DFButton {
    public int index;
    protected DFElement eLock;

    bool isLock = true;

    public TrackButton(DFGUI.LayOut layout, Rect rect, string imageName, int index, DFElement.delClicked function = null, Phase phase = DFButton.Phase.Click)
        : base(layout, rect, imageName, function, Phase.Click) {
            this.index = index;
            this.phase = phase;

            eLock = new DFElement(DFGUI.LayOut.LeftTop, new Rect(57, 54, 38, 48), "SkyRacing-track/locker-01");
            Add(eLock);
    }

    public void ShowLock(bool show) {
        isLock = show;
        eLock.Show(show);
    }
    public bool IsLock() {
        return isLock;
    }
}

/*
 * Stage-select button with a lock icon child. The coming-soon variant also shows a banner and can
 * never unlock, because ShowLock ignores it and IsLock stays true.
 */
using UnityEngine;

public class StageButton : DFButton {
    public int index;
    protected DFElement eLock;

    bool isLock = true;
    bool showComingSoon;

    public StageButton(DFGUI.LayOut layout, Rect rect, string imageName, int index, bool showComingSoon, DFElement.delClicked function = null, Phase phase = DFButton.Phase.Click)
        : base(layout, rect, imageName, function, Phase.Click) {
            this.index = index;
            this.phase = phase;
            this.showComingSoon = showComingSoon;

            eLock = new DFElement(DFGUI.LayOut.LeftTop, new Rect(138, 51, 38, 48), "SkyRacing_stage/SkyRacing-stage_locker");
            Add(eLock);

            if (showComingSoon == true) {
                DFElement element = new DFElement(DFGUI.LayOut.LeftTop
                    , new Rect(0, 200, 236, 53)
                    , "SkyRacing_stage/SkyRacing-stage_comingsoon");
                Add(element);
            }
    }

    public void ShowLock(bool show) {
        if (showComingSoon == true) {
            return;
        }
        isLock = show;
        eLock.Show(show);
    }
    public bool IsLock() {
        return isLock;
    }
}

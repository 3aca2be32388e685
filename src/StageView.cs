/*
 * Builds the stage-select screen with a back button and four stage buttons, then unlocks buttons
 * from saved progress. Clicking an unlocked stage stores its index in SR.currentStage and asks
 * SRMainGUI for the track screen. The last button is the coming-soon stage and has no click
 * handler.
 */
using UnityEngine;

public class StageView : View {

    //stage
    public int testUnlockStage = 0;
    /// <summary>
    /// Slot i holds the button whose index is i.
    /// </summary>
    protected StageButton[] sbStages;

    public override DFElement GetView() {
        if (view != null) {
            return view;
        }

        view = new DFElement(DFGUI.LayOut.Center, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

        DFElement bg = new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 1424, 800), "SkyRacing_stage/SkyRacing-stage_background_01");
        view.Add(bg);

        DFElement t = view.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(-94, 15, 480, 60), "SkyRacing_stage/SkyRacing-stage_stage bar"));
        t.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(422, 0, 294, 60), "SkyRacing_stage/SkyRacing-stage_empty bar"));

        view.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(-450, 76, 267, 80), "SkyRacing_stage/SkyRacing-stage_main_01", new DFElement.delClicked(ClickedGoMain)));

        sbStages = new StageButton[4];
        sbStages[0] = (StageButton)view.Add(new StageButton(DFGUI.LayOut.CenterTop, new Rect(-431, 221, 239, 286), "SkyRacing_stage/SkyRacing-stage_license", 0, false, new DFElement.delClicked(ClickedStage)));
        sbStages[1] = (StageButton)view.Add(new StageButton(DFGUI.LayOut.CenterTop, new Rect(-139, 221, 239, 286), "SkyRacing_stage/SkyRacing-stage_stage01", 1, false, new DFElement.delClicked(ClickedStage)));
        sbStages[2] = (StageButton)view.Add(new StageButton(DFGUI.LayOut.CenterTop, new Rect(153, 221, 239, 286), "SkyRacing_stage/SkyRacing-stage_stage02", 2, false, new DFElement.delClicked(ClickedStage)));
        sbStages[3] = (StageButton)view.Add(new StageButton(DFGUI.LayOut.CenterTop, new Rect(445, 221, 239, 286), "SkyRacing_stage/SkyRacing-stage_stage03", 3, true, null)); //This stage is coming soon

        Unlock();

        return view;
    }

    protected void Unlock() {
        // A missing key reads as 0, so button 0 is always unlocked.
        int unlockStage = Mathf.Max(0, PlayerPrefs.GetInt("UnlockStage"));
        // A positive testUnlockStage replaces saved progress, so a value of 2 unlocks buttons 0 to
        // 2.
        if (0 < testUnlockStage) {
            unlockStage = testUnlockStage;
        }
        // The bound is inclusive, so UnlockStage 1 opens buttons 0 and 1.
        for (int i = 0; i <= unlockStage; i++) {
            if (i < sbStages.Length && sbStages[i] != null) {
                sbStages[i].ShowLock(false);
            }
        }
    }

    public void ClickedGoMain(DFElement e) {
        // Finds the GUI on the object named Main Camera, whereas ClickedStage uses this object's
        // own component.
        SRMainGUI gui = GameObject.Find("Main Camera").GetComponent<SRMainGUI>();
        if (gui != null) {
            gui.ChangeState(SRMainGUI.State.Main);
        }

        audio.Play();
    }

    public void ClickedStage(DFElement e) {
        StageButton b = (StageButton)e;

        if (b.IsLock()) {
            return;
        }

        SRMainGUI gui = GetComponent<SRMainGUI>();
        if (gui != null) {
            gui.ChangeState(SRMainGUI.State.Track);
            // Setting currentStage after ChangeState still works, because SetState builds the
            // track view a tenth of a second later and its Unlock reads this value then.
            SR.currentStage = b.index;
        }

        audio.Play();
    }
}

/*
 * Handles a button that reports press and release separately from its click, driven each frame by
 * raw touches. UpdateMe remembers the id of a touch that begins inside the drawn rect and fires
 * delDown. When that same touch ends, it fires delUp. A release inside the rect also counts as a
 * click, while a release outside does not.
 */
using System;
using UnityEngine;

public  class AccButton : DFButton {

    private DFElement.delClicked delUp;
    private DFElement.delClicked delDown;

    public AccButton(DFGUI.LayOut layout, Rect rect, string imageName, DFElement.delClicked delDown, DFElement.delClicked delUp, DFElement.delClicked function = null) : base(layout, rect, imageName, function, Phase.Click) {
        this.delUp = delUp;
        this.delDown = delDown;
    }
        
    protected override bool UpdateMe() {
        for (int i =0;i < DFInput.GetCount();i++) {
            DFTouch t = DFInput.GetTouch(i);
            if (rtDraw.Contains(t.position)) {
                if (t.phase == DFTouch.TouchPhase.Began) {
                    bMouseDown = true;
                    id = t.id;
                    delDown(this);
                }
                // Only the touch whose id was recorded on press can release the button. Returning
                // true stops the scan of the remaining touches for this frame.
                if (t.id == id && t.phase == DFTouch.TouchPhase.Ended) {
                    // Inside the rect, delUp fires only together with a Click-phase click after a
                    // press.
                    if (phase == DFButton.Phase.Click && bMouseDown) {
                        delUp(this);
                        Clicked();
                    }
                    bMouseDown = false;
                    id = -1;
                    return true;
                }
            }else if (t.id == id && t.phase == DFTouch.TouchPhase.Ended) {
                delUp(this);
                id = -1;
                return true;
            }
        }
        return false;
    }
}

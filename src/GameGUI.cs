using UnityEngine;
using System.Collections;

/// <summary>
/// The race screen: starts the race once every Start has run, and shows a result panel whose
/// buttons retry the track or go back to the menu.
/// </summary>
public class GameGUI : MonoBehaviour {

    DFElement screen;
    DFElement panel;

    // Use this for initialization
    void Start() {
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);
        screen = new DFElement(DFGUI.LayOut.LeftTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

        // GameManager creates its audio sources in its own Start, so the race begins a frame later.
        StartCoroutine(Begin());
    }

    IEnumerator Begin() {
        yield return null;
        Retry();
    }

    GameManager GetGameManager() {
        return GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Retry() {
        GameManager gm = GetGameManager();
        gm.Retry();
        gm.Go();
    }

    public void ShowSuccess() {
        if (panel != null) {
            return;
        }
        SaveProgress();
        GetGameManager().Success();
        ShowPanel("Game/success");
    }

    public void ShowFail() {
        if (panel != null) {
            return;
        }
        GetGameManager().Failed();
        ShowPanel("Game/fail");
    }

    /// <summary>
    /// Only a win on the frontier stage opens more: the next track, or after its last track the
    /// next stage with one track open.
    /// </summary>
    void SaveProgress() {
        int unlockStage = PlayerPrefs.GetInt("UnlockStage");
        if (SR.currentStage != unlockStage) {
            return;
        }
        if (SR.currentTrack == SR.maxTrack) {
            PlayerPrefs.SetInt("UnlockStage", unlockStage + 1);
            PlayerPrefs.SetInt("UnlockTrack", 1);
        } else {
            PlayerPrefs.SetInt("UnlockTrack", Mathf.Max(PlayerPrefs.GetInt("UnlockTrack"), SR.currentTrack + 1));
        }
    }

    void ShowPanel(string imageName) {
        panel = screen.Add(new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 600, 400), imageName));
        panel.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(-130, 280, 200, 80), "Game/bttn_retry", new DFElement.delClicked(ClickedRetry)));
        panel.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(130, 280, 200, 80), "Game/bttn_menu", new DFElement.delClicked(ClickedMenu)));
    }

    void ClickedRetry(DFElement e) {
        panel.Show(false);
        panel = null;
        Retry();
    }

    void ClickedMenu(DFElement e) {
        GameObject smObj = GameObject.Find("SceneManager");
        if (smObj == null) {
            return;
        }
        SceneManager sm = smObj.GetComponent<SceneManager>();
        sm.LoadScene("menu1", null);
        screen.Add(sm.GetView());
    }

    // Update is called once per frame
    void Update() {
        if (0 < DFInput.GetCount()) {
            screen.Update();
        }
    }

    void OnGUI() {
        GUI.matrix = DFGUI.mat;
        screen.Draw();
    }
}

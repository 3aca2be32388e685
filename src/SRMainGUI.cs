/*
 * Controls the menu scenes. Start begins the config and banner update, sets up the 1424x800
 * virtual GUI and looks up the three views. When the update finishes, FinishedUpdate picks the
 * first screen. ChangeState records the new state at once, swaps the visible view a tenth of a
 * second later, and shows or hides the ad banner when entering or leaving the stage and track
 * screens. Update forwards touches to the element tree, and OnGUI draws it.
 */
using UnityEngine;
using System.Collections;

public class SRMainGUI : MonoBehaviour {

    public enum State {
        None,
        Main,
        Track,
        Stage,
    };

    public AdMobManager adMob;

    public GameObject smPrefab;
    DFElement screen;

    public View trackView;
    public View mainView;
    public View stageView;
    State state;

    string version = "1.0.11";

    public string debugText = "Test";

    /// <summary>
    /// Re-entering the current state does nothing, so the view is not rebuilt and the banner is not
    /// toggled. For example, Main to Stage shows the banner, Stage to Track leaves it alone, and
    /// Track to Main hides it.
    /// </summary>
    public void ChangeState(State state) {
        if (this.state == state) {
            return;
        }

        State prevState = this.state;
        this.state = state;
        StartCoroutine(SetState(state));

        if (IsShowAdMobState(prevState) == false && IsShowAdMobState(state) == true) {
            AdMobManager.Show();
        } else if (IsShowAdMobState(prevState) == true && IsShowAdMobState(state) == false) {
            AdMobManager.Hide();
        }
    }

    bool IsShowAdMobState(State s) {
        return s == State.Stage || s == State.Track;
    }

    public void LoadScene(string name) {
        GameObject smObj = GameObject.Find("SceneManager");
        if (smObj == null) {
            return;
        }
        SceneManager sm = smObj.GetComponent<SceneManager>();
        if (sm != null) {
            sm.LoadScene(name, new SceneManager.delLoaded(LoadedScene));
            screen.Add(sm.GetView());
        }
    }
    void LoadedScene() {
    }

    /// <summary>
    /// All three views are removed first. Remove drops each cached tree, so the view added below is
    /// built fresh and re-reads unlock progress from PlayerPrefs.
    /// </summary>
    IEnumerator SetState(State state) {
        yield return new WaitForSeconds(0.1f);

        mainView.Remove();
        stageView.Remove();
        trackView.Remove();

        switch (state) {
            case State.Main: screen.Add(mainView.GetView()); break;
            case State.Stage: screen.Add(stageView.GetView()); break;
            case State.Track: screen.Add(trackView.GetView()); break;
        }

		// Only the main screen is logged to analytics, labelled with the loaded level name.
		if (state == State.Main) {
			GoogleAnalytics.instance.LogScreen("" + Application.loadedLevelName + " - " + state);
		}
    }

    /// <summary>
    /// The first finished update opens the main screen. SR.createdMain then stays true, so later
    /// ones go straight to the stage screen.
    /// </summary>
    public void FinishedUpdate() {
        print("FinishedUpdate");
        if (SR.createdMain) {
            ChangeState(State.Stage);
        } else {
            ChangeState(State.Main);
        }

        SR.createdMain = true;
    }

    // Use this for initialization
    void Start() {

        GameObject obj = GameObject.Find("UpdateManager");
        if (obj != null) {
            Updater up = obj.GetComponent<Updater>();
            if (up != null) {
                StartCoroutine(up.StartUpdate(new Updater.delegateFinishedUpdate(FinishedUpdate)));
            }
        }

        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);

        screen = new DFElement(DFGUI.LayOut.LeftTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)));

        // These lookups replace any views assigned in the inspector. A TrackView2 on this object
        // also matches GetComponent<TrackView>.
        mainView = GetComponent<MainView>();
        trackView = GetComponent<TrackView>();
        stageView = GetComponent<StageView>();

        GameObject smObj = GameObject.Find("SceneManager");

        // A SceneManager is created only when none exists, and it is named so that later
        // GameObject.Find calls locate it.
        if (smObj == null) {
            GameObject smObj1 = (GameObject)Instantiate(smPrefab);
            smObj1.name = "SceneManager";
        }
    }

    public void LoadedScene(string error) {
        LoadScene("menu1");
        Debug.Log("LoadedScene : " + error);
    }

    void DownloadedScene(string error) {
        Debug.Log(error);
        AssetBundleManager am = GetComponent<AssetBundleManager>();
        if (am != null) {
            StartCoroutine(am.LoadAssetBundle("Android_menu1", new AssetBundleManager.delegateDownLoaded(LoadedScene)));
        }
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
            return;
        }

        // The element tree only receives input while at least one touch is present.
        if (0 < DFInput.GetCount()) {
            screen.Update();

			DFTouch t = DFInput.GetTouch(0);
			if (t.phase == DFTouch.TouchPhase.Began) {
				debugText = t.position.ToString();
			}
        }
    }

    void OnGUI() {
        // Init runs again here before DFGUI.mat is read, so the matrix is set up whenever OnGUI
        // draws.
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);
        GUI.matrix = DFGUI.mat;

        screen.Draw();

        GUIStyle style = new GUIStyle();
        style.normal.textColor = new Color(1, 1, 1);
        style.fontSize = 40;

        if (state == State.Main) {
            GUIStyle leftMenuStyle = new GUIStyle();
            leftMenuStyle.normal.textColor = Color.white;
            NGG.Label(NG.NGGUI.LAYOUT.LayoutLB, new Rect(10, -580, 200, 300), "Ver. " + version, leftMenuStyle);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part: the scenes as the engine would load them (built inactive, fields set, then
/// activated), frames, and the device's input from typed commands.
/// </summary>
public static class Host {
    /// <summary>
    /// One frame's time, 1/30 s. wait turns seconds into frames with it, so wait 2 runs about 60
    /// frames.
    /// </summary>
    const float Step = 1 / 30f;
    const string Server = "http://downloads.example/RP3D/SRG/Android/";

    /// <summary>
    /// Holds the objects made by Make since the last Activate; Activate switches them on and
    /// empties the list, so each scene starts a fresh batch.
    /// </summary>
    static List<GameObject> built = new List<GameObject>();

    public static void Start(bool trackView2) {
        // The lambda captures trackView2, so the menu scene always gets the track view chosen at
        // start.
        Player.Scenes["menu1"] = () => Menu(trackView2);
        // stage0, stage1 and stage2 all share the same Race builder.
        for (int i = 0; i < 3; i++) {
            Player.Scenes["stage" + i] = Race;
        }
        Application.LoadLevel("menu1");
        Player.Frame(Step);
    }

    /// <summary>
    /// Made inactive, so AddComponent leaves each component asleep until Activate switches the
    /// object on.
    /// </summary>
    static GameObject Make(string name) {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        built.Add(o);
        return o;
    }

    static void Activate() {
        // Objects are switched on in the order they were made, so their components wake in that
        // order.
        built.ForEach(o => o.SetActive(true));
        built.Clear();
    }

    static AudioClip Clip(string name) {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static void Menu(bool trackView2) {
        AdMobManager admob = Make("AdMobPlugin").AddComponent<AdMobManager>();
        GameObject update = Make("UpdateManager");
        update.AddComponent<Config>();
        update.AddComponent<Updater>();

        // A prefab is not in the scene: it stays inactive.
        GameObject prefab = new GameObject("SceneManager prefab");
        prefab.SetActive(false);
        prefab.AddComponent<SceneManager>();

        GameObject camera = Make("Main Camera");
        AudioClip click = Clip("click");
        camera.AddComponent<AudioSource>().clip = click;
        SRMainGUI gui = camera.AddComponent<SRMainGUI>();
        gui.smPrefab = prefab;
        gui.adMob = admob;
        camera.AddComponent<MainView>();
        camera.AddComponent<StageView>();
        // Either view gets the same click clip as the camera's AudioSource.
        TrackView tracks = trackView2 ? camera.AddComponent<TrackView2>() : camera.AddComponent<TrackView>();
        tracks.acUI = click;

        GameObject panel = Make("ExitAd");
        panel.AddComponent<UITexture>();
        ExitAdManager exit = Make("ExitAdManager").AddComponent<ExitAdManager>();
        exit.target = panel;
        exit.ad = panel.AddComponent<ExitAd>();
        // The URLs are added only after Activate, so the manager is already awake when it receives
        // them.
        Activate();
        exit.AddURL(Server + "exitad1.png", "http://store.example/apps/details?id=example.puzzle");
        exit.AddURL(Server + "exitad2.png", "http://store.example/apps/details?id=example.flight");
    }

    /// <summary>
    /// A tagged object with a renderer and a collider, built inactive like every Make object; the
    /// contact command looks up the collider.
    /// </summary>
    static GameObject Solid(string name, string tag) {
        GameObject o = Make(name);
        o.tag = tag;
        o.AddComponent<Renderer>();
        o.AddComponent<Collider>();
        return o;
    }

    static void Race() {
        GameObject camera = Make("Main Camera");
        camera.AddComponent<SmoothFollow>().distance = 6;
        camera.AddComponent<GameGUI>();

        GameObject car = Make("DorvotroCar");
        car.AddComponent<Rigidbody>();
        car.AddComponent<Car>();
        car.AddComponent<CarController>();
        car.AddComponent<SoundController>().D = Clip("engine");

        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.BackgroundMusic = Clip("music");
        manager.successClip = Clip("success");
        manager.failClip = Clip("fail");
        manager.successVolume = manager.failVolume = 1;
        manager.startTransform = new Transform[6];
        manager.stageObjects = new MapArray[6];
        // Six start points 100 units apart on x (Start1 at 0 through Start6 at 500), each paired
        // with one solid, Objects1 to Objects6, that holds a single SRObject.
        for (int i = 0; i < 6; i++) {
            manager.startTransform[i] = Make("Start" + (i + 1)).transform;
            manager.startTransform[i].position = new Vector3(100 * i, 0, 0);
            manager.stageObjects[i] = new MapArray();
            manager.stageObjects[i].data = new[] { Solid("Objects" + (i + 1), "Untagged").AddComponent<SRObject>() };
        }
        // Rock and Fence both carry the Out tag, but only Rock gets a CollisionController, with
        // demage 1.
        Solid("Rock", "Out").AddComponent<CollisionController>().demage = 1;
        Solid("Fence", "Out");
        Solid("Finish", "Finish");
        Activate();
    }

    static float Number(string word) {
        // The invariant culture makes "0.5" parse with a dot whatever the system locale is. A word
        // that is not a number throws here.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Touch(float x, float y, TouchPhase phase) {
        Touch t = new Touch();
        // Commands give y from the top of the screen, and touches count it from the bottom: with
        // height 800, a tap at y 100 becomes 700.
        t.position = new Vector2(x, Screen.height - y);
        t.phase = phase;
        // Replaces every touch with this one, so only one finger is ever down during the frame
        // that follows.
        Input.touches = new[] { t };
        Player.Frame(Step);
    }

    // Object names may hold spaces: all words between the command and the last.
    static GameObject Target(string[] w) {
        // For "call Main Camera Show", Skip 1 and Take 2 give "Main Camera". With only two words,
        // as in "contact Rock", Math.Max keeps one word, "Rock".
        string name = string.Join(" ", w.Skip(1).Take(Math.Max(1, w.Length - 2)));
        GameObject target = GameObject.Find(name);
        if (!target) {
            Console.WriteLine("no such object: " + name);
        }
        return target;
    }

    public static void Command(string line) {
        // Empty entries are dropped, so repeated spaces do no harm; a blank line or one starting
        // with # does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) {
            return;
        }
        switch (w[0]) {
            case "wait":
                // The bound is checked again on each pass, so a quit stops the wait early. The 33
                // ms sleep keeps frames close to real time.
                for (int i = 0; i < Number(w[1]) / Step && !Player.Quitted; i++) {
                    Player.Frame(Step);
                    Thread.Sleep(33);
                }
                break;
            case "tap":
                // A tap takes two frames at the same point, Began then Ended. The touches are
                // cleared afterwards, so later frames see none.
                Touch(Number(w[1]), Number(w[2]), TouchPhase.Began);
                Touch(Number(w[1]), Number(w[2]), TouchPhase.Ended);
                Input.touches = new Touch[0];
                break;
            case "key":
                // The key is down for exactly one frame. A name that is not a KeyCode makes
                // Enum.Parse throw.
                Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
                Player.Frame(Step);
                Input.keys.Clear();
                break;
            case "tilt":
                // The attitude stays until the next tilt, and no frame runs here.
                Input.gyro.attitude = new Quaternion(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "contact":
                // The physics engine reports contacts with enabled colliders only.
                GameObject target = Target(w);
                // When the name is not found, Target has already printed it and collider stays
                // null, but the frame below still runs.
                Collider collider = target ? target.GetComponent<Collider>() : null;
                if (collider && collider.enabled) {
                    GameObject.Find("DorvotroCar").SendMessage("OnTriggerEnter", collider);
                }
                Player.Frame(Step);
                break;
            case "call":
                GameObject receiver = Target(w);
                if (receiver) {
                    // The last word names the method; SendMessage tries it on every MonoBehaviour
                    // of the object.
                    receiver.SendMessage(w[w.Length - 1]);
                }
                Player.Frame(Step);
                break;
            case "screen":
                Player.Draws.ForEach(Console.WriteLine);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }
}

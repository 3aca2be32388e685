/*
 * Runs a race scene's sound, ads and per-stage scenery. Start adds three AudioSources for the
 * looping background music and the success and fail clips. Success and Failed stop the loop, play
 * their clip and request an interstitial that a coroutine keeps polling until it can be shown.
 * Retry puts the car at the current track's start transform, restarts it, swaps stage objects
 * through StartStage and shows the banner again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Wraps one SRObject array per stage so the inspector can hold them, since Unity does not
/// serialize nested arrays directly.
/// </summary>
[System.Serializable]
public class MapArray {
	public SRObject[] data;
}

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Indexed by track number minus one, as Retry reads it.
	/// </summary>
	public Transform[] startTransform;
	public MapArray[] stageObjects;

    public AudioClip BackgroundMusic;
    public float BackgroundMusicVolume = 0.4f;
    AudioSource backgroundMusic;
    AudioSource successMusic;
    public AudioClip successClip;
    public float successVolume;
    public float successPitch = 1;
    AudioSource failMusic;
    public AudioClip failClip;
    public float failVolume;
    public float failPitch = 1;

    public void Go() {
        backgroundMusic.Play();
    }

    public void Pause() {
        backgroundMusic.Pause();

        Car car = GameObject.Find("DorvotroCar").GetComponent<Car>();
        if (car != null) {
            car.Pause();
        }
    }

    public void Resume() {
        backgroundMusic.Play();
    }

    void ShowFullAd() {
        AdMobManager.RequestInterstitial();
        StartCoroutine(DisplayFullAd(0.3f));
    }

    /// <summary>
    /// Waits 0.3 s after the request, then retries every 0.2 s with no limit until the ad is ready.
    /// </summary>
    IEnumerator DisplayFullAd(float delay) {
        yield return new WaitForSeconds(delay);

        if (AdMobManager.isInterstitialReady()) {
            AdMobManager.DisplayInterstitial();
        } else {
            StartCoroutine(DisplayFullAd(0.2f));
        }
    }

    public void Success() {
        backgroundMusic.Stop();
        print("successMusic.volume " + successMusic.volume);
        successMusic.Play();

        ShowFullAd();
    }

    public void Failed() {
        backgroundMusic.Stop();
        failMusic.Play();

        ShowFullAd();
    }

	/// <summary>
	/// Shows every object in stageObjects[5] first, then hides the set at stage-1. For stage 2 that
	/// hides stageObjects[1]. Indices past the array end are skipped.
	/// </summary>
	public void StartStage(int stage) {
        Debug.Log("StartStage : " + stage);
		if ( 5 < stageObjects.Length && stageObjects[5] != null) {
            ShowStage( stageObjects[5].data );
		}
		if (stage-1 < stageObjects.Length && stageObjects[stage-1] != null) {
			HideStage(stageObjects[stage-1].data);	
		}
	}

	public void Retry() {
		GameObject car = GameObject.Find("DorvotroCar");
		if ( car != null ) {
			Car c = car.GetComponent<Car>();
			// Track numbers start at 1, so track 1 uses startTransform[0]. Tracks beyond the array
			// keep the car's existing start pose.
			if ( SR.currentTrack <= startTransform.Length && startTransform[SR.currentTrack-1] != null ) {
				c.startPosition = startTransform[SR.currentTrack-1].position;
				c.startRotation = startTransform[SR.currentTrack-1].rotation;
			}
			c.Restart();
		}

		StartStage(SR.currentTrack);

	    // Music is left stopped here, and Go starts it again.
	    if ( backgroundMusic != null ) {
	    	backgroundMusic.Stop();
	    }

        AdMobManager.Show();
    }

	private void ShowStage(SRObject[] objs) {
        foreach (SRObject o in objs) {
            o.Show();
        }
    }

	private void HideStage(SRObject[] objs) {
        foreach (SRObject o in objs) {
            o.Hide();
        }
    }

	// Use this for initialization
	void Start () {
	    // Sources are added at runtime, so their clip, volume and pitch come from the inspector
	    // fields read here. Each source's rolloff is set to Custom.
	    backgroundMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        backgroundMusic.loop = true;
        backgroundMusic.playOnAwake = true;
        backgroundMusic.clip = BackgroundMusic;
        backgroundMusic.volume = BackgroundMusicVolume;
		backgroundMusic.rolloffMode = AudioRolloffMode.Custom;

        failMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        failMusic.clip = failClip;
        failMusic.volume = failVolume;
        failMusic.pitch = failPitch;
		failMusic.rolloffMode = AudioRolloffMode.Custom;

        successMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        successMusic.clip = successClip;
        successMusic.volume = successVolume;
        successMusic.pitch = successPitch;
		successMusic.rolloffMode = AudioRolloffMode.Custom;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

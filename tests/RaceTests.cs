using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The race scene as the example builds it, on stage 0.
public class RaceTests {
    static int Count(string line) {
        return Regex.Matches(Game.Printed, Regex.Escape(line)).Count;
    }

    [Fact]
    public void RaceStartsAtTheTracksStartWithItsObjectsAndRetries() {
        Game.Race(2);
        Transform car = GameObject.Find("DorvotroCar").transform;
        Assert.Equal(100, car.position.x);
        Assert.False(Game.Find<Renderer>("Objects2").enabled);
        Assert.False(Game.Find<Collider>("Objects2").enabled);
        Assert.True(Game.Find<Renderer>("Objects1").enabled);
        Assert.Equal(1, Count("audio play music"));
        Assert.Contains("AdMob: banner shown", Game.Printed);

        car.position = new Vector3(5, 5, 5);
        Game.Do("contact Rock", "wait 0.1", "tap 580 520", "wait 0.1");
        Assert.Equal(100, car.position.x);
        Assert.Empty(Game.Draws("Game/fail"));
        Assert.Equal(2, Count("audio play music"));
    }

    [Fact]
    public void TiltSteersTheCarWithinMaxSteerAndEasyRatioScalesCarAndCamera() {
        Game.Race(1);
        Car car = Game.Find<Car>("DorvotroCar");
        Assert.Equal(0.8, car.transform.localScale.x, 3);
        Assert.Equal(4.8, Game.Find<SmoothFollow>("Main Camera").distance, 3);

        Game.Do("tilt 0 0.5 0 0.866", "wait 0.2");
        Assert.Equal(0.26, car.steer, 2);

        Game.Find<CarController>("DorvotroCar").maxSteer = 0.1f;
        Game.Do("wait 0.2");
        Assert.Equal(0.1, car.steer, 3);
    }

    [Fact]
    public void AHazardWithDemageFailsAndOneWithoutIsIgnored() {
        Game.Race(1);
        Game.Do("contact Fence", "wait 0.1");
        Assert.Equal(0, Count("audio play fail"));

        Game.Do("contact Rock", "wait 0.5");
        Assert.Equal(1, Count("audio play fail"));
        Assert.Contains("AdMob: interstitial shown", Game.Printed);
        Assert.Single(Game.Draws("texture Game/fail 412 200 600 400"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockTrack"));
    }

    [Fact]
    public void FinishSavesProgressAndTheMenuButtonReturnsToTheStagePicker() {
        Game.Start();
        Game.Do("tap 720 600", "wait 0.2", "tap 280 400", "wait 0.2", "tap 400 300", "wait 0.7", "contact Finish", "wait 0.5");
        Assert.Contains("audio play success", Game.Printed);
        Assert.Contains("AdMob: interstitial shown", Game.Printed);
        Assert.Single(Game.Draws("Game/success"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockTrack"));

        Game.Do("tap 840 520");
        Game.Until(() => Game.Draws("SkyRacing-stage_background_01").Length > 0);
        Assert.Equal("menu1", Application.loadedLevelName);

        Game.Do("tap 280 400", "wait 0.2");
        Assert.Equal(3, Game.Draws("locker-01").Length);
    }

    [Theory]
    [InlineData(0, 2, 2, 0, 3)]
    [InlineData(0, 5, 5, 1, 1)]
    [InlineData(1, 1, 3, 1, 1)]
    public void AWinOpensTheNextTrackOrStageOfTheFrontierStageOnly(int unlockStage, int unlockTrack, int track, int stageAfter, int trackAfter) {
        Game.Race(track);
        PlayerPrefs.SetInt("UnlockStage", unlockStage);
        PlayerPrefs.SetInt("UnlockTrack", unlockTrack);
        Game.Do("contact Finish");
        Assert.Equal(stageAfter, PlayerPrefs.GetInt("UnlockStage"));
        Assert.Equal(trackAfter, PlayerPrefs.GetInt("UnlockTrack"));
    }

    [Fact]
    public void PauseStopsTheCarAndTheMusicAndResumePlaysOn() {
        Game.Race(1);
        Rigidbody body = Game.Find<Rigidbody>("DorvotroCar");
        body.velocity = new Vector3(0, 0, 20);
        Game.Do("call GameManager Pause");
        Assert.Equal(0, body.velocity.magnitude);
        Assert.EndsWith("audio pause music", Game.Printed.Trim());

        Game.Do("call GameManager Resume");
        Assert.EndsWith("audio play music", Game.Printed.Trim());
    }

    [Fact]
    public void TheEngineSoundLoopsOnTheCarAndTakesItsPitch() {
        Game.Race(1);
        SoundController sound = Game.Find<SoundController>("DorvotroCar");
        Assert.Contains("audio play engine", Game.Printed);
        Assert.True(sound.DAudio.loop);
        Assert.Equal(0.4f, sound.DAudio.volume);

        sound.SetPitch(1.5f);
        Assert.Equal(1.5f, Game.Find<AudioSource>("DorvotroCar").pitch);
    }
}

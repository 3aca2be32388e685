using UnityEngine;
using Xunit;

// The menu scene as the example builds it; taps in screen pixels from the top left.
public class MenuTests {
    [Fact]
    public void StartUpParsesTheConfigDownloadsTheBannerAndOpensTheMainMenu() {
        Game.Start();

        // Split at the first '=' only; blank lines and comments are skipped.
        Assert.Equal("http://store.example/apps/details?id=example.racing&ref=menu", SR.Config.GetValue("LinkButton", "link"));
        Assert.Equal("test", SR.Config.GetValue("AdMob", "mode"));
        Assert.DoesNotContain("parsing : [] #", Game.Printed);
        // A key before the first [section] goes under ROOT.
        SR.Config.gameObject.SendMessage("Parsing", "lang=en");
        Assert.Equal("en", SR.Config.GetValue("ROOT", "lang"));
        Assert.Single(Game.Draws("texture SkyRacing-main/bttn_start-01 658.5 521 127 157"));
        Assert.Single(Game.Draws("texture http://downloads.example/RP3D/SRG/Android/banner.png 262.5 551 263 88"));
    }

    [Fact]
    public void WithTheServerDownTheMenuOpensWithoutTheBanner() {
        Game.Start(serverUp: false);

        Assert.Contains("download.error", Game.Printed);
        Assert.Single(Game.Draws("bttn_start-01"));
        Assert.Empty(Game.Draws("banner.png"));
    }

    [Fact]
    public void MainMenuButtonsVersionAndEscape() {
        Game.Start();
        Assert.Single(Game.Draws("label Ver. 1.0.11 10 220 200 300"));

        Game.Do("tap 180 600", "tap 380 600");
        Assert.Contains("OpenURL http://www.facebook.com/examplegamestudio", Game.Printed);
        Assert.Contains("OpenURL http://store.example/apps/details?id=example.racing&ref=menu", Game.Printed);

        Game.Do("tap 720 600", "wait 0.2");
        Assert.Single(Game.Draws("SkyRacing-stage_background_01"));
        Assert.Empty(Game.Draws("background_main-001"));

        Game.Do("key Escape");
        Assert.True(Player.Quitted);
    }

    [Fact]
    public void AtHalfScaleDrawsAndTapsMeetAndTheLeftMenuTakesNoTaps() {
        Game.Start(width: 712, height: 400);
        Assert.Single(Game.Draws("texture SkyRacing-main/bttn_start-01 329.25 260.5 63.5 78.5"));

        Game.Do("tap 360 300", "wait 0.2", "tap 90 300");
        Assert.Single(Game.Draws("SkyRacing-stage_background_01"));
        Assert.Empty(Game.Draws("bttn_facebook-01"));
        Assert.DoesNotContain("facebook", Game.Printed);
    }

    [Fact]
    public void StagePickerOpensTilesFromSavedProgress() {
        Game.Start();
        PlayerPrefs.SetInt("UnlockStage", 1);
        Game.Do("tap 720 600", "wait 0.2");
        // Tiles 0 and 1 open; 2 locked; 3 coming soon.
        Assert.Equal(2, Game.Draws("SkyRacing-stage_locker").Length);

        Game.Do("tap 860 400", "wait 0.2");
        Assert.Single(Game.Draws("SkyRacing-stage_background_01"));

        Game.Do("tap 280 400", "wait 0.2");
        Assert.Equal(0, SR.currentStage);
        Assert.Single(Game.Draws("bttn-track01-01"));

        Game.Do("tap 260 110", "wait 0.2", "tap 260 110", "wait 0.2");
        Assert.Single(Game.Draws("background_main-001"));
    }

    [Fact]
    public void BannerAdShowsOnThePickersOnlyAndTheMainMenuIsLogged() {
        Game.Start();
        Assert.Contains("Analytics: screen menu1 - Main", Game.Printed);
        Assert.DoesNotContain("AdMob: banner", Game.Printed);

        Game.Do("tap 720 600", "wait 0.2", "tap 280 400", "wait 0.2");
        Assert.Contains("AdMob: banner shown", Game.Printed);
        Assert.DoesNotContain("AdMob: banner hidden", Game.Printed);

        Game.Do("tap 260 110", "wait 0.2", "tap 260 110", "wait 0.2");
        Assert.Contains("AdMob: banner hidden", Game.Printed);
    }

    [Theory]
    [InlineData(false, 3, "tap 1070 320", "tap 750 320", 5)]
    [InlineData(true, 4, "tap 670 250", "tap 400 450", 6)]
    public void TrackPickerOpensTracksFromSavedProgress(bool trackView2, int locked, string tapLocked, string tapOpen, int maxTrack) {
        Game.Start(trackView2: trackView2);
        PlayerPrefs.SetInt("UnlockTrack", 2);
        Game.Do("tap 720 600", "wait 0.2", "tap 280 400", "wait 0.2");
        Assert.Equal(locked, Game.Draws("locker-01").Length);

        Game.Do(tapLocked, "wait 0.7");
        Assert.Equal(3, SR.currentTrack);
        Assert.Equal("menu1", Application.loadedLevelName);

        Game.Do(tapOpen, "wait 0.7");
        Assert.Equal(2, SR.currentTrack);
        Assert.Equal(maxTrack, SR.maxTrack);
        Assert.Equal("stage0", Application.loadedLevelName);
    }

    [Fact]
    public void TrackPickerOpensEveryTrackOfAClearedStageAndGoesBack() {
        Game.Start();
        PlayerPrefs.SetInt("UnlockStage", 1);
        Game.Do("tap 720 600", "wait 0.2", "tap 280 400", "wait 0.2");
        Assert.Empty(Game.Draws("locker-01"));

        Game.Do("tap 260 110", "wait 0.2");
        Assert.Single(Game.Draws("SkyRacing-stage_background_01"));
    }

    [Fact]
    public void LoadingShowsTheAnimatedViewAndLoadsTheLevelAfterHalfASecond() {
        Game.Start();
        Game.Find<SRMainGUI>("Main Camera").LoadScene("stage1");
        Game.Do("wait 0.1");
        Assert.Contains("EndedLoading", Game.Printed);
        Assert.Single(Game.Draws("SkyRacing-main/LoadingBG"));
        string icon = Game.Draws("LoadingIcon")[0];

        Game.Do("wait 0.2");
        Assert.NotEqual(icon, Game.Draws("LoadingIcon")[0]);
        Assert.Equal("menu1", Application.loadedLevelName);

        Game.Do("wait 0.3");
        Assert.Equal("stage1", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("SceneManager"));
    }

    [Fact]
    public void ExitAdShowsABannerWithItsOwnLink() {
        Game.Start();
        ExitAdManager exit = Game.Find<ExitAdManager>("ExitAdManager");
        bool cancelled = false;
        exit.SetClickedCancel(() => cancelled = true);

        Game.Do("call ExitAdManager Show");
        UITexture banner = Game.Find<UITexture>("ExitAd");
        Game.Until(() => banner.enabled);
        Game.Do("call ExitAdManager ClickedBanner");
        Assert.True(banner.enabled);
        string link = banner.mainTexture.name.EndsWith("exitad1.png") ? "example.puzzle" : "example.flight";
        Assert.EndsWith(link, Game.Printed.Trim());

        exit.ad.Show("http://downloads.example/RP3D/SRG/Android/missing.png", "http://store.example/");
        Game.Until(() => Game.Printed.Contains("DownloadAd : "));
        Assert.False(banner.enabled);

        Game.Do("call ExitAdManager ClickedCancel");
        Assert.True(cancelled);
        Assert.Null(GameObject.Find("ExitAd"));

        Game.Do("call ExitAdManager Exit");
        Assert.True(Player.Quitted);
    }
}

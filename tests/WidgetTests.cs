using System.Collections.Generic;
using System.Linq;
using NG;
using UnityEngine;
using Xunit;

// The DF and NG controls on the 1424x800 canvas, touches handed to the tree as SRMainGUI does.
public class WidgetTests {
    const string Image = "Game/bttn_retry";
    const DFGUI.LayOut LeftTop = DFGUI.LayOut.LeftTop;

    DFElement root = new DFElement(LeftTop, new Rect(0, 0, 1424, 800));
    List<string> calls = new List<string>();

    public WidgetTests() {
        Player.Reset();
        Screen.width = 1424;
        Screen.height = 800;
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);
    }

    DFElement.delClicked Log(string what) {
        return e => calls.Add(what);
    }

    // x and y on the canvas, from the top left.
    void Send(float x, float y, TouchPhase phase, int id = 0) {
        Touch t = new Touch();
        t.fingerId = id;
        t.position = new Vector2(x, 800 - y);
        t.phase = phase;
        Input.touches = new[] { t };
        root.Update();
    }

    [Fact]
    public void DFButtonFiresOnItsPhase() {
        root.Add(new DFButton(LeftTop, new Rect(0, 0, 100, 100), Image, Log("down"), DFButton.Phase.Down));
        root.Add(new DFButton(LeftTop, new Rect(200, 0, 100, 100), Image, Log("up"), DFButton.Phase.Up));
        root.Add(new DFButton(LeftTop, new Rect(400, 0, 100, 100), Image, Log("click"), DFButton.Phase.Click));
        Send(50, 50, TouchPhase.Began);
        Send(250, 50, TouchPhase.Ended);
        Send(450, 50, TouchPhase.Ended);
        Assert.Equal(new[] { "down", "up" }, calls);

        Send(450, 50, TouchPhase.Began);
        Send(450, 50, TouchPhase.Ended);
        Assert.Equal(new[] { "down", "up", "click" }, calls);
    }

    [Fact]
    public void AccButtonReportsPressAndReleaseAlsoOffTheButton() {
        root.Add(new AccButton(LeftTop, new Rect(0, 0, 100, 100), Image, Log("press"), Log("release"), Log("click")));
        Send(50, 50, TouchPhase.Began, 3);
        Send(50, 50, TouchPhase.Ended, 3);
        Send(50, 50, TouchPhase.Began, 4);
        Send(500, 500, TouchPhase.Ended, 4);
        Assert.Equal(new[] { "press", "release", "click", "press", "release" }, calls);
    }

    [Fact]
    public void CircleButtonTurnsWithADragAndSpringsBackOnRelease() {
        float reported = 0;
        DFCircleButton wheel = new DFCircleButton(LeftTop, new Rect(100, 100, 200, 200), 100, Image, Log("down"), Log("up"), Log("move"), Log("click"));
        wheel.SetChangedAngle(a => reported = a);
        root.Add(wheel);
        Send(280, 200, TouchPhase.Began);
        Send(200, 280, TouchPhase.Moved);
        Assert.Equal(90, reported, 0);
        root.Draw();
        Assert.Equal("texture Game/bttn_retry 100 100 200 200 rotated 90", Player.Draws[0]);

        Send(120, 200, TouchPhase.Moved);
        Send(200, 120, TouchPhase.Moved);
        Send(280, 200, TouchPhase.Moved);
        Send(200, 280, TouchPhase.Moved);
        Assert.Equal(360, reported);

        Send(200, 280, TouchPhase.Ended);
        Input.touches = new Touch[0];
        Player.Frame(0.5f);
        root.Update();
        Assert.Equal(180, reported, 0);
        Player.Frame(1);
        root.Update();
        Assert.Equal(0, reported);
        Assert.Equal(new[] { "down", "up", "click" }, calls);
    }

    [Fact]
    public void CropElementDrawsTheCroppedPartOverItsRect() {
        // Digits/0 is 20x32; the crop is its middle half, in its pixels.
        new DFCropElement(LeftTop, new Rect(100, 50, 200, 100), new Rect(5, 0, 15, 32), "Digits/0").Draw();
        Assert.Equal(new[] { "texture Digits/0 0 50 400 100" }, Player.Draws);
    }

    [Fact]
    public void ToggleButtonFlipsAndReportsAndATabKeepsOneOn() {
        NGToggleButton toggle = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 100, 50), Image, Image, e => calls.Add("toggled"));
        Send(50, 25, TouchPhase.Ended);
        toggle.Draw();
        Assert.False(toggle.IsOn());
        toggle.Draw();
        Assert.True(toggle.IsOn());
        Assert.Equal(new[] { "toggled", "toggled" }, calls);

        NGTab tab = new NGTab(NGGUI.LAYOUT.LayoutLT, new Rect(0, 100, 300, 50));
        NGToggleButton[] buttons = Enumerable.Range(0, 3)
            .Select(i => new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(100 * i, 100, 100, 50), Image, Image)).ToArray();
        foreach (NGToggleButton b in buttons) {
            tab.Add(b);
        }
        Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.IsOn()));

        Send(250, 125, TouchPhase.Ended);
        tab.Draw();
        Assert.Equal(new[] { false, false, true }, buttons.Select(b => b.IsOn()));
        tab.Draw();
        Assert.Equal(new[] { false, false, true }, buttons.Select(b => b.IsOn()));
    }

    static IEnumerable<string> Glyphs() {
        return Player.Draws.Select(d => string.Join(" ", d.Split(' ').Skip(1).Take(2)));
    }

    [Fact]
    public void TimeDrawsMinutesSecondsAndCentiseconds() {
        new NGTime(NGGUI.LAYOUT.LayoutLT, new Rect(100, 10, 0, 0), "Digits/{0}", 12345, 2).Draw();
        Assert.Equal(new[] { "Digits/0 100", "Digits/2 122", "Digits/10 144", "Digits/0 156", "Digits/3 178", "Digits/10 200", "Digits/4 212", "Digits/5 234" }, Glyphs());

        Player.Draws.Clear();
        new NGTime(NGGUI.LAYOUT.LayoutLT, new Rect(100, 10, 0, 0), "Digits/{0}", 6001, 0, false).Draw();
        Assert.Equal(new[] { "Digits/0 100", "Digits/1 120", "Digits/10 140", "Digits/0 150", "Digits/0 170" }, Glyphs());
    }
}

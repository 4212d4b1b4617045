using System;
using System.IO;
using System.Linq;
using NS_MyGUI;
using ScreenPersantage_v1f1;
using UnityEngine;
using Xunit;
using static Engine;

public class GuiTests
{
    // Runs a test's own OnGUI, for the library's branches that the example doesn't take.
    class Probe : MonoBehaviour
    {
        public Action gui;
        void OnGUI() => gui();
    }

    /// <summary>
    /// Single also fails the test when the text was drawn twice, or not at all, in the last frame.
    /// </summary>
    static Draw Drawn(string text) => PlayerLoop.Draws.Single(d => d.text == text);

    /// <summary>
    /// Three frames: press, an optional wheel move at the last mouse point, then release; only the
    /// release frame's output is returned.
    /// </summary>
    static string Click(float x, float y, float wheel = 0)
    {
        Run(1, () => PlayerLoop.Mouse(EventType.MouseDown, new Vector2(x, y)));
        if (wheel != 0)
            Run(1, () => PlayerLoop.Mouse(EventType.ScrollWheel, default, wheel));
        return Run(1, () => PlayerLoop.Mouse(EventType.MouseUp, new Vector2(x, y)));
    }

    /// <summary>
    /// The touch stays in Input.touches for later frames until SetTouches is called again, because
    /// the loop never clears it.
    /// </summary>
    static string Touch(float x, float y, TouchPhase phase, int finger = 0) =>
        Run(1, () => PlayerLoop.SetTouches(new UnityEngine.Touch { fingerId = finger, position = new Vector2(x, y), phase = phase }));

    [Fact]
    public void FontsAndSizesArePercentOfTheShorterScreenSide()
    {
        Gui();
        Run();
        // The shorter side is 800: the default font of 48 pixels is 6% of it, and 1.5% of it is
        // 12.
        Assert.Equal(48, ScreenPersentage.DefaultFontSizePX);
        Assert.All(PlayerLoop.Draws, d => Assert.Equal(48, d.fontSize));
        Assert.Equal(12f, ScreenPersentage.PersentToPX_f(1.5f));
        ScreenPersentage.SetFontSizePX(30);
        var skin = GUI.skin;
        Assert.Equal(new[] { 30, 30, 30, 30, 30 }, new[] { skin.label, skin.box, skin.button, skin.textField, skin.textArea }.Select(s => s.fontSize));
    }

    [Fact]
    public void MySkinLoadsItsTexturesAndSettingsAndInstallsItself()
    {
        Gui();
        Run();
        var skin = MySkin.Instance.SkinMy;
        Assert.Equal(new[] { "button_normal", "button_hover", "button_active", "box", "vslider", "thumb", "thumb", "text", "text" },
            new[] { skin.button.normal, skin.button.hover, skin.button.active, skin.box.normal, skin.verticalScrollbar.normal,
                skin.verticalScrollbarThumb.normal, skin.horizontalScrollbarThumb.normal, skin.textArea.focused, skin.textField.hover }.Select(s => s.background.name));
        Assert.Equal(8, skin.button.padding.left);
        Assert.Equal(16, skin.box.padding.vertical);
        Assert.Equal(TextAnchor.UpperLeft, skin.button.alignment);
        Assert.True(skin.box.wordWrap);
        Assert.Equal(Color.white, skin.textField.normal.textColor);
        Assert.Equal(new Color(1, 98 / 255f, 0, 178 / 255f), skin.settings.selectionColor);
        // The box is the only element drawn with empty text.
        Assert.Equal("box", Drawn("").texture);
    }

    [Fact]
    public void AMissingTextureIsLoggedAndLeavesNoBackground()
    {
        Gui();
        string thumb = Path.Combine(AppContext.BaseDirectory, "Resources", "CP_MyGUI", "Textures", "thumb.png");
        var log = new StringWriter();
        var error = Console.Error;
        // The texture file is moved away for one frame and moved back in finally, so later tests
        // still find it.
        File.Move(thumb, thumb + ".away");
        Console.SetError(log);
        try
        {
            Run();
        }
        finally
        {
            Console.SetError(error);
            File.Move(thumb + ".away", thumb);
        }
        Assert.Contains("can't find texture thumb", log.ToString());
        Assert.Null(MySkin.Instance.SkinMy.verticalScrollbarThumb.normal.background);
        Assert.Equal("vslider", MySkin.Instance.SkinMy.verticalScrollbar.normal.background.name);
    }

    [Fact]
    public void AButtonShowsHoverAndPressAndIsPressedOnceOnMouseUpOverIt()
    {
        Gui();
        // A release with no press only moves the pointer onto Item 0, which gives it the hover
        // texture; Repaint in later frames keeps using that point, and a frame with no event does
        // not press it again.
        Run(1, () => PlayerLoop.Mouse(EventType.MouseUp, new Vector2(100, 100)));
        Assert.Equal("button_hover", Drawn("Item 0").texture);
        Run(1, () => PlayerLoop.Mouse(EventType.MouseDown, new Vector2(100, 100)));
        Assert.Equal("button_active", Drawn("Item 0").texture);
        Assert.Equal("button_normal", Drawn("Item 1").texture);
        Assert.Equal("[gui] Item 0 pressed\n", Run(1, () => PlayerLoop.Mouse(EventType.MouseUp, new Vector2(100, 100))));
        Assert.Equal("", Run());
        Assert.Equal("[gui] Static button pressed\n", Click(500, 50));
        Assert.Equal(TextAnchor.MiddleCenter, Drawn("Static button").alignment);
    }

    [Fact]
    public void AWheelMoveOver1Point5CancelsTheClick()
    {
        Gui();
        // Wheel moves of 2 and −2 between press and release cancel the click, while 1 and exactly
        // 1.5 do not, so the limit is strictly above 1.5.
        Assert.Equal("", Click(500, 50, 2));
        Assert.Equal("[gui] Static button pressed\n", Click(500, 50, 1));
        Assert.Equal("", Click(100, 100, -2));
        Assert.Equal("[gui] Item 0 pressed\n", Click(100, 100, 1.5f));
    }

    [Fact]
    public void AlignmentAndEmptySkinAreTheCallersChoice()
    {
        // Reset rather than Gui, so only the probe draws.
        Reset();
        var library = new VelvavelGUINoStatic();
        var wrapped = new VelvavelGUINoStatic_ButtonsWordWrap();
        new GameObject("probe").AddComponent<Probe>().gui = () =>
        {
            MySkin.Instance.Apply();
            library.ButtonScrollAdapted(new Rect(200, 0, 100, 50), "aligned", TextAnchor.UpperLeft);
            VelvavelGUIStatic.ButtonScrollAdapted(new Rect(0, 60, 100, 50), "bare", TextAnchor.UpperLeft, true);
            wrapped.ButtonScrollAdapted_HorAutoscale(0, 120, 100, "bare and wrapped", TextAnchor.MiddleCenter, true);
        };
        Run();
        Assert.Equal(TextAnchor.UpperLeft, Drawn("aligned").alignment);
        Assert.Equal("button_normal", Drawn("aligned").texture);
        // With true, the static button and the wrapped button draw without a background texture,
        // while the library button uses MySkin's.
        Assert.Null(Drawn("bare").texture);
        var bareWrapped = Drawn("bare and wrapped");
        Assert.Null(bareWrapped.texture);
        Assert.Equal(TextAnchor.MiddleCenter, bareWrapped.alignment);
        Assert.True(bareWrapped.wordWrap);
    }

    [Fact]
    public void TouchStatesFollowTheFinger()
    {
        Gui();
        Run();
        Assert.Equal("[gui] touch button: DOWN\n", Touch(1000, 700, TouchPhase.Began));
        string holding = Run(1, () =>
        {
            PlayerLoop.SetTouches(new UnityEngine.Touch { position = new Vector2(1000, 700), phase = TouchPhase.Stationary });
            // A mouse press elsewhere while the touch is held leaves the button's state alone.
            PlayerLoop.Mouse(EventType.MouseDown, new Vector2(5, 5));
        });
        Assert.Equal("[gui] touch button: HOLDING\n", holding);
        Assert.Equal("[gui] touch button: UP_ON_DOWN_RECT\n", Touch(1000, 700, TouchPhase.Ended));

        Assert.Equal("[gui] static touch button: DOWN\n", Touch(1000, 520, TouchPhase.Began));
        Assert.Equal("[gui] static touch button: HOLDING\n", Touch(1000, 520, TouchPhase.Moved));
        Assert.Equal("[gui] static touch button: UP_OUT_OF_BUTTON\n", Touch(100, 100, TouchPhase.Moved));
        // A touch with fingerId 4 prints nothing.
        Assert.Equal("", Touch(1000, 700, TouchPhase.Began, 4));
    }

    [Fact]
    public void ACanceledTouchEndsThePress()
    {
        Gui();
        Run();
        Touch(1000, 700, TouchPhase.Began);
        // Cancelling ends the press as a release outside the button, and the next Began starts a
        // fresh press.
        Assert.Equal("[gui] touch button: UP_OUT_OF_BUTTON\n", Touch(1000, 700, TouchPhase.Canceled));
        Assert.Equal("[gui] touch button: DOWN\n", Touch(1000, 700, TouchPhase.Began));

        // Only the button the finger went down on ends its press, whichever is drawn first.
        Reset();
        var library = new VelvavelGUINoStatic();
        var states = new System.Collections.Generic.List<VelvavelGUINoStatic.EnButtonState>();
        new GameObject("probe").AddComponent<Probe>().gui = () =>
        {
            states.Add(library.ButtonShowStates(new Rect(0, 0, 100, 100), "other"));
            states.Add(library.ButtonShowStates(new Rect(200, 0, 100, 100), "pressed"));
        };
        Run();
        // Unity counts touch positions from the bottom, so y = 750 on the 800-high screen matches
        // GUI y 50, inside both buttons' rows; x = 250 hits only the second button.
        Touch(250, 750, TouchPhase.Began);
        states.Clear();
        Touch(250, 750, TouchPhase.Canceled);
        // The cancel frame has only its Repaint pass, so the probe adds two states, and the other
        // button reports FALSE even though it is drawn first.
        Assert.Equal(new[] { VelvavelGUINoStatic.EnButtonState.FALSE, VelvavelGUINoStatic.EnButtonState.UP_OUT_OF_BUTTON }, states);
    }

    [Fact]
    public void TheWheelScrollsTheViewOnlyInsideIt()
    {
        Gui();
        Run();
        Assert.Equal(new Rect(26, 46, 373, 100), Drawn("Item 0").rect);
        Assert.Equal("box", PlayerLoop.Draws.Single(d => d.rect.Equals(new Rect(20, 40, 400, 300))).texture);
        // With the pointer outside the view the wheel does nothing, so Item 0 stays at y 46.
        Run(1, () => PlayerLoop.Mouse(EventType.MouseUp, new Vector2(600, 600)));
        Run(1, () => PlayerLoop.Mouse(EventType.ScrollWheel, default, 50));
        Assert.Equal(46, Drawn("Item 0").rect.y);
        Run(1, () => PlayerLoop.Mouse(EventType.MouseUp, new Vector2(100, 100)));
        Run(1, () => PlayerLoop.Mouse(EventType.ScrollWheel, default, 50));
        // Inside the view, a wheel move of 50 scrolls by 50: 46 − 50 = −4.
        Assert.Equal(-4, Drawn("Item 0").rect.y);
        Run(1, () => PlayerLoop.Mouse(EventType.ScrollWheel, default, 1000));
        // The scroll stops at 550 − 288 = 262, so y = 46 − 262 = −216 rather than 46 − 1050.
        Assert.Equal(46 - (550 - 288), Drawn("Item 0").rect.y);
    }

    [Fact]
    public void TheAutoscaledButtonsHeightFollowsItsText()
    {
        var example = Gui();
        Assert.Equal("[gui] autoscaled button: pressed False, size 360x160\n", Run());
        // The release frame prints twice: the MouseUp pass reports the press at the old size, then
        // Repaint reports the new height of 208.
        Assert.Equal("[gui] autoscaled button: pressed True, size 360x160\n[gui] autoscaled button: pressed False, size 360x208\n", Click(500, 200));
        Assert.Equal(new Rect(460, 160, 360, 208), Drawn(example.wrappedText).rect);
    }

    [Fact]
    public void ThePlatformIsAndroidAndTheInertScriptsRunInTheScene()
    {
        var scene = Game();
        Run(3);
        // Three frames run the scene; the test checks only that the platform reads as Android and
        // that these scripts are still attached.
        Assert.True(CheckPlatform.IsAndroid);
        Assert.NotNull(scene.Cameras[0].GetComponent<CameraMove>());
        Assert.NotNull(scene.Ads.GetComponent<PathtogoogleplayservicesinAndroidSDK>());
    }
}

/*
 * Build makes the lone object. On each OnGUI call it applies the skin and font size, then lays out
 * the controls and prints a line for each press or touch state. The fields carry state across
 * calls: list serves both the scroll view and the first touch button, and wrappedText grows with
 * each press. wrappedSize is the last size seen, so a new size is printed only once.
 */
using System;
using NS_MyGUI;
using ScreenPersantage_v1f1;
using UnityEngine;

/// <summary>
/// The GUI library's example: one object whose OnGUI applies the skin, sets the font, and uses a
/// scroll view of buttons, a static button, an autoscaled button and two touch-state buttons,
/// printing what they return.
/// </summary>
public class GuiExample : MonoBehaviour
{
    public readonly VelvavelGUINoStatic list = new VelvavelGUINoStatic();
    public readonly VelvavelGUINoStatic_ButtonsWordWrap wrapped = new VelvavelGUINoStatic_ButtonsWordWrap();
    public string wrappedText = "Autoscaled: each press adds words";
    Vector2 wrappedSize;

    public static GuiExample Build()
    {
        return new GameObject("GUI example").AddComponent<GuiExample>();
    }

    static void Print(string line)
    {
        Console.WriteLine("[gui] " + line);
    }

    void OnGUI()
    {
        MySkin.Instance.Apply();
        ScreenPersentage.AdaptFontSize();

        // Content 550 high holds the five 100-high items spaced 110 apart, the last ending at 540.
        list.scrollArea = new Vector2(0, 550);
        list.BeginScrolView(new Rect(20, 40, 400, 300));
        for (int i = 0; i < 5; i++)
            if (list.ButtonScrollAdapted(new Rect(0, i * 110, 373, 100), "Item " + i))
                Print("Item " + i + " pressed");
        GUI.EndScrollView();

        if (VelvavelGUIStatic.ButtonScrollAdapted(new Rect(460, 40, 360, 100), "Static button"))
            Print("Static button pressed");

        var result = wrapped.ButtonScrollAdapted_HorAutoscale(460, 160, 360, wrappedText);
        if (result.Pressd)
            wrappedText += " and more words";
        // Prints on a press or when the height differs from the previous call's. The first call
        // compares against the zero starting size, so it prints too unless the height is 0.
        if (result.Pressd || result.ButtonSize_dependentFromTextSize.y != wrappedSize.y)
            Print("autoscaled button: pressed " + result.Pressd + ", size " + result.ButtonSize_dependentFromTextSize.x + "x" + result.ButtonSize_dependentFromTextSize.y);
        wrappedSize = result.ButtonSize_dependentFromTextSize;

        var state = list.ButtonShowStates(new Rect(860, 40, 400, 150), "Touch me");
        if (state != VelvavelGUINoStatic.EnButtonState.FALSE)
            Print("touch button: " + state);
        var staticState = VelvavelGUIStatic.ButtonShowStates(new Rect(860, 220, 400, 150), "Static touch");
        if (staticState != VelvavelGUIStatic.EnButtonState.FALSE)
            Print("static touch button: " + staticState);
    }
}

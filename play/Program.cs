/*
 * Main picks the mode from the first argument, then handles one command per line until input ends
 * or the game asks to quit. Each command maps to a loop or scene call, and run and hit also print
 * the status. In the GUI mode scene stays null, so WithBall turns ball commands into errors and
 * PrintStatus shows the default font size in place of the scene. Bad input raises one of the
 * caught exception types, which prints an error line, and the loop goes on.
 */
using System;
using System.Linq;
using GoogleMobileAds.Android;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the game's scene (or, with "gui", the GUI library's example), runs the
/// player loop and feeds it the commands read from standard input, one a line.
/// </summary>
static class Program
{
    static T Parse<T>(string name) where T : struct, Enum
    {
        // Enum.TryParse alone would accept numbers and comma lists. IsDefined rejects lists and
        // undefined numbers such as 9, and the digit test rejects a defined number such as 2 for
        // KeyCode. Matching is case-sensitive, so escape fails.
        if (!Enum.TryParse(name, out T value) || !Enum.IsDefined(value) || char.IsDigit(name[0]))
            throw new FormatException("unknown " + typeof(T).Name + " " + name);
        return value;
    }

    static GameScene WithBall(GameScene scene) => scene ?? throw new ArgumentException("the GUI example has no ball");

    static void PrintStatus(GameScene scene)
    {
        Console.WriteLine("time " + Time.time.ToString("0.00") + " s");
        foreach (var line in scene != null ? scene.Status() : new[] { "default font size " + ScreenPersantage_v1f1.ScreenPersentage.DefaultFontSizePX })
            Console.WriteLine(line);
        Console.WriteLine("gui:");
        foreach (var draw in PlayerLoop.Draws)
            Console.WriteLine("  " + draw);
    }

    static void Main(string[] args)
    {
        GameScene scene = null;
        if (args.Length > 0 && args[0] == "gui")
            GuiExample.Build();
        else
            scene = new GameScene();

        string line;
        while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                switch (words[0])
                {
                    case "run":
                        // run alone advances one frame; run 0 or a negative count only prints the
                        // status.
                        int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                        for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++)
                            PlayerLoop.Frame();
                        PrintStatus(scene);
                        break;
                    case "keys":
                        PlayerLoop.SetKeys(words.Skip(1).Select(Parse<KeyCode>).ToArray());
                        break;
                    case "touch":
                        // touch alone passes an empty array; otherwise x y phase gives one touch
                        // with fingerId 0.
                        PlayerLoop.SetTouches(words.Length == 1 ? new Touch[0] : new[] { new Touch
                        {
                            position = new Vector2(float.Parse(words[1]), float.Parse(words[2])),
                            phase = Parse<TouchPhase>(words[3])
                        } });
                        break;
                    case "hit":
                        WithBall(scene).Hit(words.Length > 1 && words[1] == "other");
                        PrintStatus(scene);
                        break;
                    case "ball":
                        var values = words.Skip(1).Select(float.Parse).ToArray();
                        var ball = WithBall(scene).Player;
                        // Takes x y z, optionally followed by vx vy vz. The position is set before
                        // the velocity is read, so four or five values move the ball and then
                        // fail.
                        ball.transform.position = new Vector3(values[0], values[1], values[2]);
                        ball.GetComponent<Rigidbody>().velocity = values.Length > 3 ? new Vector3(values[3], values[4], values[5]) : Vector3.zero;
                        break;
                    case "screen":
                        PlayerLoop.SetScreen(int.Parse(words[1]), int.Parse(words[2]), Parse<ScreenOrientation>(words[3]), Screen.dpi);
                        break;
                    case "adclick":
                        AndroidBannerClient.Tap();
                        break;
                    case "down":
                    case "up":
                        PlayerLoop.Mouse(words[0] == "down" ? EventType.MouseDown : EventType.MouseUp, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                        break;
                    case "wheel":
                        PlayerLoop.Mouse(EventType.ScrollWheel, default, float.Parse(words[1]));
                        break;
                    default:
                        throw new FormatException("unknown command");
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
            {
                Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
            }
        }
        if (PlayerLoop.QuitRequested)
            Console.WriteLine("the game quit");
    }
}

// Stand-in for Unity's engine services: Time, Screen, Input, Application, Debug, Resources and textures.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Time.time here is the frame count times 0.02 s, so it advances only with frames, whereas
        /// Unity's follows elapsed time scaled by timeScale.
        /// </summary>
        public static float time => (float)(PlayerLoop.frame * 0.02);
        public static float fixedDeltaTime => 0.02f;
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 800;
        public static float dpi { get; internal set; } = 420;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { A, D, S, W, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        // Origin at the bottom left of the screen.
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static void Quit()
        {
            foreach (var behaviour in PlayerLoop.Behaviours(false))
                PlayerLoop.Call(behaviour, "OnApplicationQuit");
            PlayerLoop.quit = true;
        }
    }

    // The player log is standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        // Reads the Resources folder beside the program.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Only the file's existence is checked: the returned texture or skin is empty, unlike
            // Unity, which loads the asset's contents.
            if (File.Exists(file + ".png"))
                return new Texture2D { name = Path.GetFileName(path) };
            if (File.Exists(file + ".guiskin"))
                return new GUISkin { name = Path.GetFileName(path) };
            return null;
        }
    }

    public class Texture : Object { }

    public enum TextureFormat { ARGB32 }

    public class Texture2D : Texture
    {
        Color[] pixels;
        readonly int width;

        internal Texture2D() { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public void Apply() { }
    }
}

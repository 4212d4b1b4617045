// The host's side of the Unity stand-in (not Unity's API): the player loop, the input it feeds, and what a frame drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<Draw> draws = new List<Draw>();
        static readonly List<Event> events = new List<Event>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static long frame;
        internal static bool quit;
        static Vector2 mouse;

        // True once Application.Quit has run: the host then stops.
        public static bool QuitRequested => quit;
        // What GUI drew in the last frame, in drawing order.
        public static IReadOnlyList<Draw> Draws => draws;
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        public static void Frame()
        {
            foreach (var behaviour in Behaviours(false).Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours(true))
                Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Behaviours(true))
                Call(behaviour, "Update");
            draws.Clear();
            events.Add(new Event { type = EventType.Repaint, screenPosition = mouse });
            var drawing = Behaviours(true);
            foreach (var e in events)
            {
                Event.current = e;
                foreach (var behaviour in drawing)
                {
                    GUI.Reset();
                    Call(behaviour, "OnGUI");
                }
            }
            events.Clear();
            Input.down.Clear();
            foreach (var obj in destroyed)
            {
                if (obj is GameObject gameObject)
                    Kill(gameObject);
                else
                {
                    obj.destroyed = true;
                    ((Component)obj).gameObject.components.Remove((Component)obj);
                }
            }
            destroyed.Clear();
            frame++;
        }

        // A destroyed GameObject takes its components with it.
        static void Kill(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
        }

        internal static List<MonoBehaviour> Behaviours(bool startedOnly) =>
            Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => !b.destroyed && (b.started || !startedOnly)).ToList();

        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            var key = (behaviour.GetType(), name);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            if (method != null && !behaviour.destroyed)
                method.Invoke(behaviour, args);
        }

        // Held from the next frame on; a key not held before is down in that frame.
        public static void SetKeys(params KeyCode[] keys)
        {
            Input.down = new HashSet<KeyCode>(keys.Except(Input.held));
            Input.held = new HashSet<KeyCode>(keys);
        }

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        // A mouse event at a GUI point (origin top left) in the next frame; a wheel event keeps the last point.
        public static void Mouse(EventType type, Vector2 point, float wheelDelta = 0)
        {
            if (type != EventType.ScrollWheel)
                mouse = point;
            events.Add(new Event { type = type, screenPosition = mouse, delta = new Vector2(0, wheelDelta) });
        }

        public static void SetScreen(int width, int height, ScreenOrientation orientation, float dpi = 420)
        {
            Screen.SetResolution(width, height, true);
            Screen.orientation = orientation;
            Screen.dpi = dpi;
        }

        // For tests: destroys every object and sets the clock, input and screen back.
        public static void Reset()
        {
            objects.ForEach(Kill);
            objects.Clear();
            destroyed.Clear();
            draws.Clear();
            events.Clear();
            frame = 0;
            quit = false;
            mouse = Vector2.zero;
            SetKeys();
            Input.touches = new Touch[0];
            Physics.gravity = new Vector3(0, -9.81f, 0);
            GUI.defaultSkin = new GUISkin();
            SetScreen(1280, 800, ScreenOrientation.LandscapeLeft);
        }
    }
}

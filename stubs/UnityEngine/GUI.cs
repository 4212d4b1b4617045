// Stand-in for Unity's immediate-mode GUI: nothing is rendered; on the Repaint event each draw is recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType { MouseDown, MouseUp, ScrollWheel, Repaint }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; internal set; }
        // The screen point, origin top left; inside a scroll view it is given in content coordinates.
        internal Vector2 screenPosition;
        public Vector2 mousePosition => screenPosition - GUI.offset;
        public Vector2 delta { get; internal set; }
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
        public RectOffset border = new RectOffset(), padding = new RectOffset(), margin = new RectOffset();
        public TextAnchor alignment;
        public int fontSize;
        public bool wordWrap;
        public float fixedWidth, fixedHeight;

        // A plain measure: each character is half the font size wide, each line as high as the font size.
        public float CalcHeight(GUIContent content, float width)
        {
            int size = fontSize > 0 ? fontSize : 12, lines = 0;
            float room = width - padding.horizontal, charWidth = size / 2f;
            foreach (var paragraph in content.text.Split('\n'))
            {
                lines++;
                float used = 0;
                foreach (var word in paragraph.Split(' '))
                {
                    float length = word.Length * charWidth;
                    if (wordWrap && used > 0 && used + charWidth + length > room)
                    {
                        lines++;
                        used = length;
                    }
                    else
                        used += (used > 0 ? charWidth : 0) + length;
                }
            }
            return lines * size + padding.vertical;
        }
    }

    public class GUISettings
    {
        public bool doubleClickSelectsWord, tripleClickSelectsLine;
        public Color cursorColor, selectionColor;
        public float cursorFlashSpeed;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle(), horizontalScrollbarThumb = new GUIStyle();
        public GUISettings settings = new GUISettings();
    }

    // One draw of a frame: the call, its rect on the screen, its text or texture, and its style's font size, alignment and word wrap then.
    public class Draw
    {
        public string call, text, texture;
        public Rect rect;
        public int? fontSize;
        public TextAnchor alignment;
        public bool wordWrap;
        public float alpha;

        public override string ToString() =>
            call + " " + rect + (text != null ? " \"" + text + "\"" : "") + (texture != null ? " texture " + texture : "")
            + (fontSize != null ? " font " + fontSize : "") + (alpha != 1 ? " alpha " + alpha.ToString("0.###") : "");
    }

    public static class GUI
    {
        internal static GUISkin defaultSkin = new GUISkin();
        static GUISkin current = defaultSkin;
        public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }
        public static int depth;
        public static Color color = Color.white;

        internal static Vector2 offset;
        static readonly Stack<Vector2> offsets = new Stack<Vector2>();

        static void Record(string call, Rect rect, string text, Texture texture, GUIStyle style)
        {
            if (Event.current.type != EventType.Repaint)
                return;
            rect.x += offset.x;
            rect.y += offset.y;
            texture ??= style?.normal.background;
            // Only the alpha of GUI.color is recorded, and GUI.depth plays no part here, while
            // Unity tints and orders what it draws by them.
            PlayerLoop.draws.Add(new Draw
            {
                call = call, rect = rect, text = text, texture = texture == null ? null : texture.name ?? "(unnamed)",
                fontSize = style?.fontSize, alignment = style?.alignment ?? default, wordWrap = style?.wordWrap ?? false, alpha = color.a
            });
        }

        public static void Box(Rect position, string text) => Box(position, text, skin.box);
        public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, null, style);
        public static void Label(Rect position, string text) => Record("Label", position, text, null, skin.label);
        public static void Label(Rect position, Texture image) => Record("Label", position, null, image, skin.label);
        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, null, image, null);

        // Returns the scroll position clamped to the content; until EndScrollView, draws and the mouse are in content coordinates.
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            // Unlike Unity, this stub draws no scrollbars, clips nothing outside the view rect and
            // ignores scroll wheel events. It only clamps the position and shifts the offset.
            scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            offsets.Push(offset);
            offset = offset + new Vector2(position.x, position.y) - scrollPosition;
            return scrollPosition;
        }

        public static void EndScrollView() => offset = offsets.Pop();

        internal static void Reset()
        {
            skin = null;
            color = Color.white;
            offsets.Clear();
            offset = Vector2.zero;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI as a draw list. Each frame's
// DrawTexture and Label calls are kept for the start to print and to tap on; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>One thing drawn this frame: a texture's name or a label's text, and where.</summary>
    public struct Drawn
    {
        public string texture, text;
        public Rect rect;
    }

    public static class GUI
    {
        internal static readonly List<Drawn> drawn = new List<Drawn>();
        public static IReadOnlyList<Drawn> lastFrame => drawn;

        public static void DrawTexture(Rect position, Texture2D image) =>
            drawn.Add(new Drawn { texture = image ? image.name : "(none)", rect = position });

        public static void Label(Rect position, string text) => drawn.Add(new Drawn { text = text, rect = position });
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
    }
}

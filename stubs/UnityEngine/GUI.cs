// Stand-in for the game engine: the immediate-mode GUI. Each call is kept as a line of the frame's screen.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;

        public static GUIStyle none { get; } = new GUIStyle();

        // Each character is taken as half the font size wide, and a line as the font size high.
        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2(fontSize * 0.5f * content.text.Length, fontSize);
        }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            EngineLoop.Draw("label", position, text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            EngineLoop.Draw("button", position, text);
            return EngineLoop.IsClicked(text);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Button(position, image == null ? "" : image.name, style);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            EngineLoop.Draw("texture", position, image == null ? "" : image.name);
        }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
        {
            GUI.DrawTexture(screenRect, texture);
        }
    }
}

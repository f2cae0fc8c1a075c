// A plain stand-in for the Unity engine: the immediate-mode GUI. Each pass records what it draws;
// a tap is a point, and the first button whose rect holds it takes it.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => $"{x},{y} {width}x{height}";
    }

    public readonly record struct Color(string name)
    {
        public static Color red => new Color("red");
        public static Color white => new Color("white");
        public static Color green => new Color("green");

        public override string ToString() => name ?? "black";
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class GUI
    {
        /// <summary>
        /// Unity draws the box at position with the whole style. This stub only records the text
        /// and font size.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style)
        {
            Engine.Drawn.Add($"box \"{text}\" font {style.fontSize}");
        }

        /// <summary>
        /// Unlike Unity, which reports a press when the mouse is released over the button, this
        /// stub returns true when the pass's tap point lies in the rect.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Drawn.Add($"button \"{text}\" {style.normal.textColor}");
            Engine.Buttons.TryAdd(text, position);
            bool pressed = Engine.Tap is { } tap && tap.x >= position.x && tap.y >= position.y
                && tap.x <= position.x + position.width && tap.y <= position.y + position.height;
            if (pressed)
                Engine.Tap = null;
            return pressed;
        }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat)
        {
            Engine.Drawn.Add($"texture {texture.name} at {screenRect}");
        }
    }
}

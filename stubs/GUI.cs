// Stand-in for the game engine's immediate-mode GUI (UnityEngine). It draws nothing: each draw is
// kept in Player.Draws as a line in screen pixels, GUI.matrix and open groups applied.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
    public class GUIStyleState {
        public Color textColor;
    }

    public class GUIStyle {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public static class GUI {
        static List<Vector2> groups = new List<Vector2>();
        internal static float rotation;

        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        static void Draw(string what, Rect r) {
            foreach (Vector2 g in groups) {
                r.x += g.x;
                r.y += g.y;
            }
            string line = string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##} {4:0.##}", what,
                matrix.m00 * r.x + matrix.m03, matrix.m11 * r.y + matrix.m13, matrix.m00 * r.width, matrix.m11 * r.height);
            Player.Draws.Add(rotation == 0 ? line : line + " rotated " + rotation.ToString("0.##", CultureInfo.InvariantCulture));
        }

        public static void DrawTexture(Rect position, Texture image) {
            if (image) {
                Draw("texture " + image.name, position);
            }
        }

        public static void Label(Rect position, string text, GUIStyle style) {
            Draw("label " + text, position);
        }

        public static void BeginGroup(Rect position) {
            groups.Add(new Vector2(position.x, position.y));
        }

        public static void EndGroup() {
            groups.RemoveAt(groups.Count - 1);
        }
    }

    public static class GUIUtility {
        // The pivot is in screen pixels; only the angle in force is kept.
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
            GUI.rotation += angle;
        }
    }
}

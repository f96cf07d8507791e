// Stand-in for the Unity engine: value types (Color, Vector2, Vector3, Rect) and Mathf.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }

        internal static int Byte(float v) { return (int)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }

        /// <summary>"RRGGBBAA", upper case.</summary>
        public static string ToHexStringRGBA(Color c)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
        }

        public string ToHexStringRGBA() { return ToHexStringRGBA(this); }

        /// <summary>Reads "RRGGBB" or "RRGGBBAA"; other text leaves the colour as it was.</summary>
        public static bool TryParseHexString(string text, ref Color color)
        {
            if (text == null || (text.Length != 6 && text.Length != 8) || !text.All(Uri.IsHexDigit)) return false;
            float[] v = Enumerable.Range(0, text.Length / 2)
                .Select(i => int.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f).ToArray();
            color = new Color(v[0], v[1], v[2], v.Length == 4 ? v[3] : 1f);
            return true;
        }

        /// <summary>
        /// ToString gives the RRGGBBAA hex text in this stub, unlike Unity, whose Color.ToString
        /// gives an RGBA(...) list of the four float channels.
        /// </summary>
        public override string ToString() { return ToHexStringRGBA(); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int i) { return Math.Abs(i); }
        public static float Min(params float[] values) { return values.Length == 0 ? 0 : values.Min(); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }
}

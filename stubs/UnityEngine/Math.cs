// Stand-in for Unity's value types and math (UnityEngine): vectors, quaternions, colours, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int i]
        {
            // Any index other than 0 or 1 reads or writes z here, where Unity throws for indexes
            // outside 0 to 2.
            get => i == 0 ? x : i == 1 ? y : z;
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        internal Vector3 euler;

        public static Quaternion identity => Euler(new Vector3());

        //---Unity's order: z, then x, then y
        public static Quaternion Euler(Vector3 e)
        {
            double r = Math.PI / 360;
            float cx = (float)Math.Cos(e.x * r), sx = (float)Math.Sin(e.x * r);
            float cy = (float)Math.Cos(e.y * r), sy = (float)Math.Sin(e.y * r);
            float cz = (float)Math.Cos(e.z * r), sz = (float)Math.Sin(e.z * r);
            return new Quaternion
            {
                euler = e,
                w = cy * cx * cz + sy * sx * sz,
                x = cy * sx * cz + sy * cx * sz,
                y = sy * cx * cz - cy * sx * sz,
                z = cy * cx * sz - sy * sx * cz,
            };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class ColorUtility
    {
        //---#RRGGBB or #RRGGBBAA
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color();
            string h = htmlString.TrimStart('#');
            // Only six or eight hex digits are accepted here; Unity also takes #RGB, #RGBA and
            // colour names such as red.
            if ((h.Length != 6 && h.Length != 8) || !uint.TryParse(h.Length == 6 ? h + "FF" : h, NumberStyles.HexNumber, null, out uint v)) return false;
            color = new Color((v >> 24) / 255f, (v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static System.Random acak = new System.Random();

        //---max excluded
        public static int Range(int min, int max) => min >= max ? min : acak.Next(min, max);

        //---max included
        public static float Range(float min, float max) => min + (float)acak.NextDouble() * (max - min);
    }
}

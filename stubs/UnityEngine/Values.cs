// Stand-in for the engine (UnityEngine), which is not rebuilt: its value types and maths.
namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => System.FormattableString.Invariant($"({x}, {y}, {z})");
    }

    /// <summary>The stand-in turns nothing, so a rotation holds nothing.</summary>
    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>The stand-in draws no pixels, so a rectangle keeps none of its bounds.</summary>
    public struct Rect {
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Random {
        static readonly System.Random source = new System.Random();

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Mathf {
        public static int Min(int a, int b) => System.Math.Min(a, b);

        public static int Max(int a, int b) => System.Math.Max(a, b);
    }
}

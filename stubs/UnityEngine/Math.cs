// Stand-in for Unity's Vector2, Vector3, Mathf and Random: the members the scripts use.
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
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        // max exclusive.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }
}

// Stand-in for Unity's Time (advanced by EngineHost.Frame) and Debug (writes to standard output).
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        internal static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
    }
}

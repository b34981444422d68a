// Stand-in for small Unity types: SerializeField, Screen, SleepTimeout, Texture and Resources (blank textures).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Texture : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

        // No asset files: a blank Texture named after the path (the scripts only load textures).
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Texture t)) loaded[path] = t = new Texture { name = path };
            return t;
        }
    }
}

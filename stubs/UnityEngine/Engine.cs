// Stand-in of Unity's small engine classes: Unity can't run here. PlayerPrefs are kept in memory,
// Debug.Log writes to standard output, and there is no screen to play movies on.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        // max is excluded.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public struct Color
    {
        public static Color black { get { return new Color(); } }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        // No screen or device here: it writes which movie it would play.
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Playing movie: " + path);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : System.Attribute
    {
    }
}

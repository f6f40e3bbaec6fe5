// A stand-in for the Unity engine, which cannot run here: only the members that the scripts in
// src/ call. The host (example/ or the tests) sets what the engine would set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unlike in Unity, nothing here calls Start, Update or OnGUI or runs coroutines; a host must
    /// do it.
    /// </summary>
    public class MonoBehaviour
    {
        public Transform transform = new Transform();
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public class GUIText
    {
        public string text;
    }

    public class GUITexture
    {
        public Color color;
    }

    public enum TouchScreenKeyboardType
    {
        Default
    }

    public class TouchScreenKeyboard
    {
        public string text;

        public bool done;

        /// <summary>
        /// Shows nothing and ignores the type argument, and done stays false until the host sets
        /// it, where in Unity the user's typing fills text and done.
        /// </summary>
        public static TouchScreenKeyboard Open (string text, TouchScreenKeyboardType type)
        {
            TouchScreenKeyboard keyboard = new TouchScreenKeyboard();
            keyboard.text = text;
            return keyboard;
        }
    }

    /// <summary>
    /// Values live in memory; Save writes them to one file in the working directory, a
    /// "key TAB value" line each, and the first use reads that file back.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static PlayerPrefs ()
        {
            if (File.Exists(FileName)) {
                foreach (string line in File.ReadAllLines(FileName)) {
                    string[] parts = line.Split('\t', 2);
                    values[parts[0]] = parts[1];
                }
            }
        }

        public static string GetString (string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static float GetFloat (string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        public static void SetString (string key, string value)
        {
            values[key] = value;
        }

        public static void SetFloat (string key, float value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Save ()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values) {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FileName, lines);
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition;

        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch (int index)
        {
            return touches[index];
        }

        public static bool GetKey (KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width;
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static event Action quitting;

        /// <summary>
        /// Only records the name, where Unity loads the scene, so the host must rebuild the scene
        /// itself.
        /// </summary>
        public static void LoadLevel (string name)
        {
            loadedLevelName = name;
        }

        /// <summary>
        /// Only raises quitting, and the process keeps running, unlike a built Unity player.
        /// </summary>
        public static void Quit ()
        {
            if (quitting != null) {
                quitting();
            }
        }
    }

    public static class Mathf
    {
        public static float Abs (float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range (int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds (float seconds)
        {
            this.seconds = seconds;
        }
    }
}

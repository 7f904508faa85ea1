/*
 * Stand-in for the Unity engine, which can't be had here: only the members that src/ calls. Logs go
 * to the console, PlayerPrefs is an in-memory key/value store, Application.persistentDataPath is
 * settable so that a run or a test points it at a folder, and the camera is a plain orthographic
 * projection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class ScriptableObject
    {
    }

    public class MonoBehaviour
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        //Attributes
        static string persistentPath;
        public static int targetFrameRate;

        /// <summary>
        /// The folder that saves go to; the current folder when unset.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                return persistentPath ?? Environment.CurrentDirectory;
            }
            set
            {
                persistentPath = value;
            }
        }
    }

    public static class PlayerPrefs
    {
        //Attributes
        static Dictionary<string, string> values = new Dictionary<string, string>();

        //Methods
        public static string GetString(string key, string defaultValue)
        {
            string result = defaultValue;

            if (values.ContainsKey(key))
            {
                result = values[key];
            }

            return result;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public static class SystemInfo
    {
        //Attributes
        static string system;

        /// <summary>
        /// This machine's OS text when unset.
        /// </summary>
        public static string operatingSystem
        {
            get
            {
                return system ?? RuntimeInformation.OSDescription;
            }
            set
            {
                system = value;
            }
        }
    }

    public enum ScreenOrientation
    {
        AutoRotation
    }

    public static class Screen
    {
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static bool autorotateToLandscapeLeft;
        public static bool autorotateToLandscapeRight;
        public static ScreenOrientation orientation;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Camera
    {
        //Attributes
        public Vector3 position;
        public float orthographicSize = 5;
        public float aspect = 1;

        //Methods
        /// <summary>
        /// Maps a world position to the view, where 0 to 1 on x and y is what the camera sees.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 worldPosition)
        {
            float x = (worldPosition.x - position.x) / (2 * orthographicSize * aspect) + 0.5f;
            float y = (worldPosition.y - position.y) / (2 * orthographicSize) + 0.5f;
            Vector3 result = new Vector3(x, y, worldPosition.z - position.z);

            return result;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

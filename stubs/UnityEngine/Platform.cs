// Stand-in for Unity's platform classes: Application, Screen, SystemInfo, Input, Camera and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// These are fixed values, where Unity reports the running player's state: the version and
        /// identifier are constants, and reachability is always the local network whatever the
        /// connection.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.letmeout.game"; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>The player's data folder: LETMEOUT_DATA, or the user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("LETMEOUT_DATA");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LetMeOut") : dir;
            }
        }

        /// <summary>
        /// This only prints the address to the console; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        public static void LoadLevel(string name)
        {
            if (Engine.SceneLoader == null || !Engine.SceneLoader(name))
            {
                Debug.Log("LoadLevel: no scene named " + name + " in this player");
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 414 by 736, unlike Unity, where it follows the actual window or
        /// device screen.
        /// </summary>
        public static int width { get { return 414; } }
        public static int height { get { return 736; } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public struct Touch
    {
        public int tapCount;
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// No touches ever arrive: the count is always 0 and the array empty, whereas Unity reports
        /// the touches on the device.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;

        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }

        /// <summary>Viewport (0..1) to world units, as an orthographic camera over the screen centred on the origin.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - 0.5f) * Screen.width, (position.y - 0.5f) * Screen.height, position.z);
        }
    }

    /// <summary>Kept in a file; Save writes it. FilePath defaults to the player's data folder and a test may point it elsewhere.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string filePath;

        public static string FilePath
        {
            get { return filePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
            set { filePath = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void SetString(string key, string value) { Values[key] = value; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int result;
            return int.TryParse(GetString(key, null), out result) ? result : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            float result;
            return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }
    }
}

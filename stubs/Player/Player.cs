// Stand-in for Unity's player: loads the first scene (a main camera and the game's GameSetup) or, with --scene NAME,
// a demo scene (one GameObject carrying the component of that name); runs frames on simulated time and reads
// commands from standard input, one a line:
//   frames N | wait SECONDS | tap PATH | drag PATH DX DY | dump [PATH] | quit
// tap also takes the label of an IMGUI button drawn by a demo scene. --data DIR keeps PlayerPrefs in DIR.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            string scene = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--scene") scene = args[i + 1];
                // Unity's PlayerPrefs has no FilePath member; here --data names the directory for
                // this stub's PlayerPrefs.txt.
                if (args[i] == "--data") PlayerPrefs.FilePath = Path.Combine(args[i + 1], "PlayerPrefs.txt");
            }
            Engine.SceneLoader = LoadScene;
            if (scene == null)
            {
                LoadFirstScene();
            }
            else if (!LoadScene(scene))
            {
                Console.WriteLine("No scene named " + scene);
                return 1;
            }
            Engine.RunFrame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                if (line == "quit")
                {
                    break;
                }
                Console.WriteLine(Run(line));
            }
            // Unity sends OnApplicationQuit when the application exits; here it is sent, and
            // PlayerPrefs saved, only after quit or the end of standard input.
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            return 0;
        }

        /// <summary>The first scene: a main camera and the boot object.</summary>
        public static void LoadFirstScene()
        {
            Engine.ActiveSceneName = "Main";
            new GameObject("Main Camera").AddComponent<Camera>().orthographic = true;
            new GameObject("GameSetup").AddComponent(FindComponent("GameSetup"));
        }

        static Type FindComponent(string name)
        {
            // Unity builds scenes from saved scene assets; here the component is the first
            // MonoBehaviour type in the game's assembly whose full or short name matches.
            return typeof(WindowManagerV2).Assembly.GetTypes().FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && (t.FullName == name || t.Name == name));
        }

        /// <summary>A demo scene: a main camera and one GameObject carrying the component of that name.</summary>
        static bool LoadScene(string name)
        {
            Type type = FindComponent(name);
            if (type == null)
            {
                return false;
            }
            foreach (var root in Engine.Roots)
            {
                UnityEngine.Object.Destroy(root);
            }
            Engine.ActiveSceneName = name;
            Console.WriteLine("Scene: " + name);
            new GameObject("Main Camera").AddComponent<Camera>().orthographic = true;
            new GameObject(type.Name).AddComponent(type);
            return true;
        }

        public static string Run(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (parts[0])
                {
                    case "frames":
                        Engine.RunFrames(int.Parse(parts[1]));
                        return string.Format(CultureInfo.InvariantCulture, "time {0:0.00}s", Time.time);
                    case "wait":
                        Engine.RunSeconds(float.Parse(parts[1], CultureInfo.InvariantCulture));
                        return string.Format(CultureInfo.InvariantCulture, "time {0:0.00}s", Time.time);
                    case "tap":
                        return Tap(line.Substring(4).Trim());
                    case "drag":
                        {
                            float dx = float.Parse(parts[parts.Length - 2], CultureInfo.InvariantCulture);
                            float dy = float.Parse(parts[parts.Length - 1], CultureInfo.InvariantCulture);
                            string path = string.Join(" ", parts.Skip(1).Take(parts.Length - 3));
                            string refused = PointerInput.Drag(GameObject.Find(path), dx, dy);
                            Engine.RunFrame();
                            return refused ?? "dragged " + path;
                        }
                    case "dump":
                        return Dump(parts.Length > 1 ? line.Substring(4).Trim() : null);
                    default:
                        return "unknown command: " + parts[0];
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                return "bad command: " + line;
            }
        }

        static string Tap(string path)
        {
            GameObject target = GameObject.Find(path);
            // Unity's GUI class has no ButtonsDrawn or PendingClick. When no active object has the
            // path but a drawn button has that label, the click is queued and one frame is run.
            if (target == null && GUI.ButtonsDrawn.Contains(path))
            {
                GUI.PendingClick = path;
                Engine.RunFrame();
                return "clicked " + path;
            }
            string refused = PointerInput.Tap(target);
            Engine.RunFrame();
            return refused ?? "tapped " + path;
        }

        /// <summary>The active hierarchy under the path (or the whole scene) with what a screen would show.</summary>
        public static string Dump(string path)
        {
            var sb = new StringBuilder();
            if (path == null)
            {
                foreach (var root in Engine.Roots.Where(r => r.activeSelf))
                {
                    Dump(root, 0, sb);
                }
                if (GUI.ButtonsDrawn.Count > 0)
                {
                    sb.AppendLine("GUI buttons: " + string.Join(", ", GUI.ButtonsDrawn.Select(b => "[" + b + "]")));
                }
            }
            else
            {
                GameObject go = GameObject.Find(path);
                if (go == null)
                {
                    return "no active object at " + path;
                }
                Dump(go, 0, sb);
            }
            return sb.ToString().TrimEnd();
        }

        static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            Vector3 p = go.transform.localPosition;
            if (p != Vector3.zero)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, " @({0:0.#},{1:0.#})", p.x, p.y);
            }
            foreach (var component in go.GetComponents<Component>())
            {
                if (component is Canvas) sb.Append(((Canvas)component).enabled ? " [canvas]" : " [canvas hidden]");
                else if (component is Text) sb.Append(" text=\"").Append(((Text)component).text.Replace("\n", "\\n")).Append('"');
                else if (component is Image && ((Image)component).sprite != null) sb.Append(" image=").Append(((Image)component).sprite.name);
                else if (component is Slider) sb.AppendFormat(CultureInfo.InvariantCulture, " slider={0:0.###}", ((Slider)component).value);
                else if (component is Button) sb.Append(((Button)component).interactable ? " [button]" : " [button disabled]");
                else if (component is MonoBehaviour && component.GetType().Assembly.GetName().Name != "Stubs") sb.Append(" <").Append(component.GetType().Name).Append('>');
            }
            sb.AppendLine();
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Dump(child.gameObject, depth + 1, sb);
                }
            }
        }
    }
}

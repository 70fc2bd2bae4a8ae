// Stands in for the engine's player: runs the scene's behaviours frame by frame and feeds them input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace EnginePlayer
{
    public class PlayerLoop
    {
        /// <summary>
        /// Every Frame adds this fixed 1/30 s to game time whatever the real elapsed time, whereas
        /// the Unity player's frame time follows the clock.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        private string mBaseUrl;
        private List<MonoBehaviour> mBehaviours = new List<MonoBehaviour>();
        private List<UnityEngine.Event> mQueued = new List<UnityEngine.Event>();
        private List<GUIDrawEntry> mLastDrawn = new List<GUIDrawEntry>();
        private Vector2 mMouse;

        public PlayerLoop(int width, int height, string dataDir, string baseUrl)
        {
            if (dataDir == null)
            {
                dataDir = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
            }
            Directory.CreateDirectory(dataDir);
            DataDir = dataDir;
            mBaseUrl = baseUrl;

            UnityEngine.Object.DestroyAll();
            Application.QuitRequested = false;
            Application.RegisterLogCallback(null);
            Application.persistentDataPath = dataDir;
            PlayerPrefs.Reload();
            Screen.width = width;
            Screen.height = height;
            Input.Reset();
            UnityEngine.Time.Reset();
            GUI.ClearDrawn();
            GUI.ResetState();
            GUIUtility.hotControl = 0;
            GUIUtility.ResetControlIDs();
            UnityEngine.Event.current = null;
            SetMouse(0f, 0f);
        }

        public PrivotiaApplication App { get; private set; }

        public string DataDir { get; private set; }

        public bool Ended { get; private set; }

        // What the last Repaint drew.
        public List<GUIDrawEntry> Drawn
        {
            get { return mLastDrawn; }
        }

        public void Start()
        {
            GameObject go = new GameObject("Main");
            mBehaviours.Add(go.AddComponent<AssemblyCSharp.AppResourcesMonobehavior>());
            PrivotiaApplication app = go.AddComponent<PrivotiaApplication>();
            if (mBaseUrl != null)
            {
                app.BaseUrl = mBaseUrl;
            }
            App = app;
            mBehaviours.Add(app);
            foreach (MonoBehaviour behaviour in mBehaviours)
            {
                Call(behaviour, "Start");
            }
        }

        public void Frame()
        {
            if (Ended)
            {
                return;
            }
            UnityEngine.Time.Advance(FrameTime);
            foreach (MonoBehaviour behaviour in mBehaviours)
            {
                // Only Update is sent each frame, besides the GUI events below; the Unity player
                // also sends FixedUpdate and LateUpdate.
                Call(behaviour, "Update");
            }
            MonoBehaviour.StepCoroutines();
            foreach (UnityEngine.Event queued in mQueued)
            {
                RunGUI(NewEvent(EventType.Layout));
                RunGUI(queued);
            }
            mQueued.Clear();
            RunGUI(NewEvent(EventType.Layout));
            GUI.ClearDrawn();
            RunGUI(NewEvent(EventType.Repaint));
            mLastDrawn = new List<GUIDrawEntry>(GUI.Drawn);
            Input.EndFrame();
            if (Application.QuitRequested)
            {
                Quit();
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count && !Ended; i++)
            {
                Frame();
            }
        }

        // X, Y: screen pixels, origin top left. A frame with the press, then a frame with the release.
        public void Click(float x, float y)
        {
            Press(x, y);
            Release(x, y);
        }

        public void Press(float x, float y)
        {
            SetMouse(x, y);
            Input.SetMouseButton(0, true);
            mQueued.Add(NewEvent(EventType.MouseDown));
            Frame();
        }

        public void Release(float x, float y)
        {
            SetMouse(x, y);
            Input.SetMouseButton(0, false);
            mQueued.Add(NewEvent(EventType.MouseUp));
            Frame();
        }

        public void Key(KeyCode key)
        {
            Input.PressKey(key);
            // Only a KeyDown event is queued for a key here, while the Unity player also delivers
            // a KeyUp event when the key is released.
            UnityEngine.Event e = NewEvent(EventType.KeyDown);
            e.keyCode = key;
            if (key == KeyCode.Backspace)
            {
                e.character = '\b';
                Input.inputString = "\b";
            }
            else if (key == KeyCode.Return || key == KeyCode.KeypadEnter)
            {
                e.character = '\n';
                Input.inputString = "\n";
            }
            mQueued.Add(e);
            Frame();
        }

        public void Type(string text)
        {
            foreach (char c in text)
            {
                UnityEngine.Event e = NewEvent(EventType.KeyDown);
                e.character = c;
                e.keyCode = KeyFor(c);
                mQueued.Add(e);
            }
            Input.inputString = text;
            Frame();
        }

        public void Resize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
            SetMouse(mMouse.x, mMouse.y);
            Frame();
        }

        public void Quit()
        {
            if (Ended)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in mBehaviours)
            {
                Call(behaviour, "OnApplicationQuit");
            }
            Ended = true;
        }

        public List<string> Dump()
        {
            List<string> lines = new List<string>();
            foreach (GUIDrawEntry entry in mLastDrawn)
            {
                string line = entry.Kind + " " + Format(entry.Rect, "0.#");
                if (entry.Kind == "texture")
                {
                    line += " " + (entry.Text ?? "(none)") + " " + Format(entry.TexCoords, "0.####");
                }
                else
                {
                    line += " \"" + (entry.Text ?? string.Empty).Replace("\n", "\\n") + "\"";
                }
                Color color = entry.Color;
                if (color.r != 1f || color.g != 1f || color.b != 1f || color.a != 1f)
                {
                    line += " color=" + Number(color.r, "0.##") + "," + Number(color.g, "0.##") + "," + Number(color.b, "0.##") + "," + Number(color.a, "0.##");
                }
                if (Math.Abs(entry.Rotation) > 0.01f)
                {
                    line += " rotation=" + Number(entry.Rotation, "0.#");
                }
                lines.Add(line);
            }
            return lines;
        }

        // Runs one command line and returns what it prints.
        public string Execute(string line)
        {
            string trimmed = line.Trim();
            if (trimmed.Length == 0 || Ended)
            {
                return string.Empty;
            }
            int space = trimmed.IndexOf(' ');
            string command = space < 0 ? trimmed : trimmed.Substring(0, space);
            string rest = space < 0 ? string.Empty : trimmed.Substring(space + 1);
            string[] args = rest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (command)
            {
                case "frames":
                    Frames(int.Parse(args[0], CultureInfo.InvariantCulture));
                    return string.Empty;
                case "click":
                    Click(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
                    return string.Empty;
                case "key":
                    Key((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true));
                    return string.Empty;
                case "type":
                    string raw = line.TrimStart();
                    Type(raw.Length > 5 ? raw.Substring(5) : string.Empty);
                    return string.Empty;
                case "resize":
                    Resize(int.Parse(args[0], CultureInfo.InvariantCulture), int.Parse(args[1], CultureInfo.InvariantCulture));
                    return string.Empty;
                case "dump":
                    return string.Join("\n", Dump());
                case "quit":
                    Quit();
                    return string.Empty;
                default:
                    return "unknown command: " + command;
            }
        }

        private void RunGUI(UnityEngine.Event e)
        {
            foreach (MonoBehaviour behaviour in mBehaviours)
            {
                GUIUtility.ResetControlIDs();
                GUI.ResetState();
                UnityEngine.Event.current = e;
                Call(behaviour, "OnGUI");
            }
        }

        private UnityEngine.Event NewEvent(EventType type)
        {
            UnityEngine.Event e = new UnityEngine.Event();
            e.type = type;
            e.mousePosition = mMouse;
            return e;
        }

        private void SetMouse(float x, float y)
        {
            mMouse = new Vector2(x, y);
            Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
        }

        private static KeyCode KeyFor(char c)
        {
            char upper = char.ToUpperInvariant(c);
            if (upper >= 'A' && upper <= 'Z')
            {
                return KeyCode.A + (upper - 'A');
            }
            if (c >= '0' && c <= '9')
            {
                return KeyCode.Alpha0 + (c - '0');
            }
            if (c == ' ')
            {
                return KeyCode.Space;
            }
            return KeyCode.None;
        }

        // Calls a behaviour's message method, which may be private and declared in a base class.
        private static void Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = null;
            for (System.Type type = behaviour.GetType(); type != null && method == null; type = type.BaseType)
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static string Format(Rect rect, string format)
        {
            return Number(rect.x, format) + "," + Number(rect.y, format) + "," + Number(rect.width, format) + "," + Number(rect.height, format);
        }

        private static string Number(float value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

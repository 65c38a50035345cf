// Stand-in for the Unity player (the host): builds the first scene's objects, adds the game's boot
// component, runs frames on a game clock and carries out the typed commands on the UI.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Assets.Scripts;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using UnityEngine;

namespace UnityHost
{
    /// <summary>
    /// What the player does around the game: the scene objects the code finds by path, frames of
    /// 1/30 s game time (paced in real time, or as fast as the network lets in tests), and the
    /// player's input: clicks (NGUI's OnClick message) and typing into inputs, with the UI shown
    /// as text.
    /// </summary>
    public class Host
    {
        public const float FrameTime = 1f / 30;

        public const string UIRootPath = "UIManager/UIRoot";

        /// <summary>
        /// Frames in a row with nothing pending and nothing changed on screen before a command is
        /// taken as done.
        /// </summary>
        private const int StableFrames = 10;

        private static readonly Regex ColorCode = new Regex(@"\[([0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-)\]");

        private readonly bool _realTime;
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly RequestCounter _requests = new RequestCounter();
        private double _nextFrameAt;

        /// <summary>
        /// realTime paces the frames at 30 a second; otherwise each frame only leaves the network a
        /// few milliseconds.
        /// </summary>
        public Host(bool realTime)
        {
            _realTime = realTime;
        }

        /// <summary>
        /// Builds the scene (Scripts/Singletons, UIManager/UIRoot, UIManager/Camera, a main camera
        /// tagged MainCamera), adds the boot component and runs the first frame, in which it
        /// starts the game. Objects already in the scene are kept.
        /// </summary>
        public void Start()
        {
            var scripts = FindOrMake("Scripts", null);
            FindOrMake("Singletons", scripts);
            var manager = FindOrMake("UIManager", null);
            if (GameObject.Find(UIRootPath) == null)
                FindOrMake("UIRoot", manager).AddComponent<UIRoot>();
            if (GameObject.Find("UIManager/Camera") == null)
                FindOrMake("Camera", manager).AddComponent<Camera>();
            if (Camera.main == null)
            {
                var camera = new GameObject("Main Camera") { tag = "MainCamera" };
                camera.AddComponent<Camera>();
            }

            new GameObject("Boot").AddComponent<Boot>();
            RunFrame();
            // The game leaves its network event holder empty; the host counts the requests there
            // to know when a command's answers are in.
            EventSenders.Init(_requests, EventSenders.ResourceEventHolder, EventSenders.UIEventHolder, EventSenders.LogicEventHolder);
        }

        private static GameObject FindOrMake(string name, GameObject parent)
        {
            var go = GameObject.Find(parent == null ? name : PathOf(parent.transform) + "/" + name);
            if (go != null) return go;
            go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            return go;
        }

        public void RunFrame()
        {
            EngineLoop.RunFrame(FrameTime);
            if (_realTime)
            {
                _nextFrameAt = Math.Max(_nextFrameAt + FrameTime * 1000, _clock.Elapsed.TotalMilliseconds);
                var sleep = _nextFrameAt - _clock.Elapsed.TotalMilliseconds;
                if (sleep > 0) Thread.Sleep((int)sleep);
            }
            else
            {
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Runs frames for the game time given.
        /// </summary>
        public void Wait(float seconds)
        {
            for (var t = 0f; t < seconds; t += FrameTime) RunFrame();
        }

        /// <summary>
        /// Runs frames until no request is pending and the screen has stayed the same a few frames,
        /// or until maxSeconds of real time have passed.
        /// </summary>
        public void Settle(double maxSeconds = 10)
        {
            var watch = Stopwatch.StartNew();
            string last = null;
            var stable = 0;
            while (watch.Elapsed.TotalSeconds < maxSeconds)
            {
                RunFrame();
                var now = Screen();
                stable = _requests.Pending == 0 && now == last ? stable + 1 : 0;
                if (stable >= StableFrames) return;
                last = now;
            }
        }

        /// <summary>
        /// Runs frames until the condition holds; false if it did not within maxSeconds of real time.
        /// </summary>
        public bool RunUntil(Func<bool> condition, double maxSeconds = 10)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds >= maxSeconds) return false;
                RunFrame();
            }
            return true;
        }

        /// <summary>
        /// The active UI under UIManager/UIRoot, one line per object that shows something: its
        /// path, label text (colour codes taken out), sprite, input or toggle value, and whether
        /// it takes clicks.
        /// </summary>
        public string Screen()
        {
            var root = GameObject.Find(UIRootPath);
            if (root == null) return string.Empty;
            var shown = new Dictionary<GameObject, List<string>>();
            foreach (var behaviour in root.transform.GetComponentsInChildren<MonoBehaviour>())
            {
                var part = Describe(behaviour);
                if (part == null) continue;
                List<string> parts;
                if (!shown.TryGetValue(behaviour.gameObject, out parts))
                    shown[behaviour.gameObject] = parts = new List<string>();
                if (!parts.Contains(part)) parts.Add(part);
            }

            var text = new StringBuilder();
            Write(root.transform, UIRootPath, shown, text);
            return text.ToString();
        }

        private static void Write(Transform t, string path, Dictionary<GameObject, List<string>> shown, StringBuilder text)
        {
            List<string> parts;
            if (shown.TryGetValue(t.gameObject, out parts))
                text.Append(path).Append("  ").Append(string.Join("  ", parts)).Append('\n');
            for (var i = 0; i < t.childCount; i++)
            {
                var child = t.GetChild(i);
                if (child.gameObject.activeSelf)
                    Write(child, path + "/" + child.gameObject.name, shown, text);
            }
        }

        private static string Describe(MonoBehaviour behaviour)
        {
            var label = behaviour as UILabel;
            if (label != null)
                return label.enabled && !string.IsNullOrEmpty(label.text) ? Quote(ColorCode.Replace(label.text, string.Empty)) : null;
            var sprite = behaviour as UISprite;
            if (sprite != null)
                return sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName) ? "sprite=" + sprite.spriteName : null;
            var input = behaviour as UIInput;
            if (input != null)
                return "input=" + Quote(input.value);
            var toggle = behaviour as UIToggle;
            if (toggle != null)
                return "toggle=" + (toggle.value ? "on" : "off");
            var button = behaviour as UIButton;
            if (button != null)
                return button.isEnabled ? "[button]" : "[button, disabled]";
            var listener = behaviour as UIEventListener;
            if (listener != null && listener.onClick != null)
                return "[button]";
            return null;
        }

        private static string Quote(string text)
        {
            return "\"" + text.Replace("\n", "\\n") + "\"";
        }

        /// <summary>
        /// NGUI's click: the OnClick message to the object at the full path (a disabled button
        /// takes none), then the answers awaited. Null when done, else why not.
        /// </summary>
        public string Click(string path)
        {
            var go = GameObject.Find(path);
            if (go == null) return "No active object at " + path;
            var button = Own<UIButton>(go);
            if (button != null && !button.isEnabled) return "The button is disabled: " + path;
            go.SendMessage("OnClick");
            Settle();
            return null;
        }

        /// <summary>
        /// Sets the value of the input at the full path. Null when done, else why not.
        /// </summary>
        public string Type(string path, string text)
        {
            var go = GameObject.Find(path);
            if (go == null) return "No active object at " + path;
            var input = Own<UIInput>(go);
            if (input == null) return "No input at " + path;
            input.value = text;
            Settle();
            return null;
        }

        /// <summary>
        /// The text of the label at the full path (colour codes taken out), or null.
        /// </summary>
        public string Label(string path)
        {
            var go = GameObject.Find(path);
            var label = go == null ? null : Own<UILabel>(go);
            return label == null ? null : ColorCode.Replace(label.text, string.Empty);
        }

        /// <summary>
        /// A component of the object itself, found without adding one (GetComponent would add it
        /// within a prefab).
        /// </summary>
        private static T Own<T>(GameObject go) where T : Component
        {
            return go.transform.GetComponentsInChildren<T>().FirstOrDefault(x => x.gameObject == go);
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
        }

        /// <summary>
        /// Carries out one typed command, writing what it shows; false for quit (or the end of
        /// input).
        /// </summary>
        public bool Execute(string line, TextWriter output)
        {
            if (line == null) return false;
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal)) return true;
            var space = line.IndexOf(' ');
            var command = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            string error = null;
            switch (command)
            {
                case "quit":
                    return false;
                case "screen":
                    output.Write(Screen());
                    break;
                case "click":
                    error = Click(Unquote(rest));
                    break;
                case "type":
                    string path, text;
                    SplitPath(rest, out path, out text);
                    error = Type(path, text);
                    break;
                case "wait":
                    float seconds;
                    if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                        Wait(seconds);
                    else
                        error = "wait SECONDS";
                    break;
                default:
                    error = "Commands: screen | click PATH | type PATH TEXT | wait SECONDS | quit";
                    break;
            }

            if (error != null) output.WriteLine(error);
            return true;
        }

        /// <summary>
        /// A path is the first word, or a quoted string when it has spaces; the rest is the text.
        /// </summary>
        private static void SplitPath(string rest, out string path, out string text)
        {
            int end;
            if (rest.StartsWith("\"", StringComparison.Ordinal))
            {
                end = rest.IndexOf('"', 1);
                if (end < 0) end = rest.Length;
                path = rest.Substring(1, Math.Max(0, end - 1));
                end++;
            }
            else
            {
                end = rest.IndexOf(' ');
                if (end < 0) end = rest.Length;
                path = rest.Substring(0, end);
            }
            text = end < rest.Length ? rest.Substring(end).Trim() : string.Empty;
        }

        private static string Unquote(string text)
        {
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        /// <summary>
        /// The number of the game's requests sent and not yet answered.
        /// </summary>
        private sealed class RequestCounter : INetworkEventHolder
        {
            public int Pending { get; private set; }

            public void OnNetworkRequest()
            {
                Pending++;
            }

            public void OnNetworkRequestCompleted()
            {
                Pending = Math.Max(0, Pending - 1);
            }

            public void OnNetworkRequestFailed()
            {
                Pending = Math.Max(0, Pending - 1);
            }
        }
    }
}

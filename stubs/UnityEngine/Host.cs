// Stand-in for the engine (UnityEngine), which is not rebuilt: the host that loads scenes and runs
// frames, and the input, GUI, log and scene loading that the scripts call. The GUI prints what it draws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        // What was typed for this frame: a key name or a button's label.
        internal static string typed;
        // Set by Application.LoadLevel and loaded when the frame ends.
        internal static string next_scene;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Every object goes, and the scene of that name is built again.</summary>
        public static void Load(string scene) {
            objects.Clear();
            scenes[scene]();
        }

        /// <summary>
        /// One frame: Start on each behaviour that has not had it, then Update on every behaviour,
        /// then OnGUI on every behaviour; a scene asked for during the frame is loaded at its end.
        /// </summary>
        public static void Frame(string line) {
            typed = line;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours) Send(behaviour, "Update");
            foreach (MonoBehaviour behaviour in behaviours) Send(behaviour, "OnGUI");
            typed = null;
            if (next_scene != null) {
                string scene = next_scene;
                next_scene = null;
                Load(scene);
            }
        }

        /// <summary>Calls the component's method of that name, as the engine does, where it has one.</summary>
        internal static void Send(Component component, string message) {
            MethodInfo method = component.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Input {
        public static bool GetKeyDown(string name) => name == Host.typed;
    }

    public static class GUI {
        public static void Box(Rect position, string text) => Console.WriteLine(text);

        public static void Box(Rect position, Texture2D image) {
            if (image != null) Console.WriteLine(image.name);
        }

        public static bool Button(Rect position, string text) {
            Console.WriteLine("[" + text + "]");
            return text == Host.typed;
        }
    }

    public static class Application {
        public static void LoadLevel(string name) => Host.next_scene = name;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

// A plain stand-in for the Unity engine: the scene, the frame that sends each script its messages,
// scene loading, input and Random.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Drawn = new List<string>();
        public static string Scene;
        public static bool Ended;
        internal static readonly Dictionary<string, Rect> Buttons = new Dictionary<string, Rect>();
        internal static (float x, float y)? Tap;
        internal static string pendingScene;
        static Collider contact;

        // All objects go, and the builder registered under that name makes the new ones.
        public static void Load(string scene)
        {
            Objects.Clear();
            Drawn.Clear();
            Scene = scene;
            pendingScene = null;
            Scenes[scene]();
        }

        // The next frame's contact: the cab touches an object of that name.
        public static void Hit(string name)
        {
            GameObject touched = new GameObject(name);
            Objects.Remove(touched);
            contact = touched.AddComponent<Collider>();
        }

        // One frame. With a label, a layout pass finds that button and a second pass taps its centre;
        // false when no button with that label is drawn.
        public static bool Frame(string tapLabel = null)
        {
            List<MonoBehaviour> behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(new[] { behaviour }, "Start");
            }
            Send(behaviours, "FixedUpdate");
            if (contact != null)
                Send(behaviours, "OnTriggerEnter", contact);
            contact = null;
            Send(behaviours, "Update");
            GuiPass(behaviours, null);
            bool found = tapLabel == null || Buttons.ContainsKey(tapLabel);
            if (tapLabel != null && found)
            {
                Rect button = Buttons[tapLabel];
                GuiPass(behaviours, (button.x + button.width / 2, button.y + button.height / 2));
            }
            Input.held = null;
            if (pendingScene != null)
                Load(pendingScene);
            return found;
        }

        static void GuiPass(List<MonoBehaviour> behaviours, (float x, float y)? tap)
        {
            Drawn.Clear();
            Buttons.Clear();
            Tap = tap;
            Send(behaviours, "OnGUI");
            Tap = null;
        }

        // The scripts declare their messages private: they are found by name, as the engine does.
        static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] arguments)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(behaviour, arguments);
            }
        }
    }

    public static class Application
    {
        // The scene changes at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Ended = true;
        }
    }

    public enum KeyCode
    {
        LeftShift,
        Menu
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static KeyCode? held;

        public static bool GetKeyDown(KeyCode key) => held == key;
        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}

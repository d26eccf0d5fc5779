// Stand-in for the Unity engine's player loop: the game's start drives it one frame at a time and
// gives it the clicks a player would make. It sends the scripts' messages (Awake, Start, Update,
// LateUpdate, OnGUI, OnMouseUp), found by name as the engine finds them, and loads levels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<GameObject, float> dueToDestroy = new Dictionary<GameObject, float>();
        static List<Component> waking;
        static float now;
        static GameObject clicked;
        static Vector2 clickedAt;
        static bool clicking;
        internal static int? levelToLoad;
        internal static string pressed;

        /// <summary>The textures that the last frame's OnGUI drew.</summary>
        public static readonly List<string> drawn = new List<string>();

        /// <summary>The buttons that the last frame's OnGUI offered, by style, with their centres on screen.</summary>
        public static readonly Dictionary<string, Vector2> buttons = new Dictionary<string, Vector2>();

        /// <summary>The clips played; the start takes them.</summary>
        public static readonly List<string> sounds = new List<string>();

        /// <summary>An asset to copy with Instantiate: searches and frames never see it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>Drops every object, kept ones too, and loads the level at once.</summary>
        public static void Boot(int level)
        {
            objects.Clear();
            dueToDestroy.Clear();
            sounds.Clear();
            levelToLoad = null;
            Load(level);
        }

        /// <summary>A click on the object, seen in the next frame; null clicks no object.</summary>
        public static void Click(GameObject target, Vector2 at)
        {
            clicked = target;
            clickedAt = at;
            clicking = true;
        }

        /// <summary>Presses the button with this style in the next frame, if the last frame offered it.</summary>
        public static bool Press(string style)
        {
            if (!buttons.TryGetValue(style, out Vector2 at))
            {
                return false;
            }
            pressed = style;
            Click(null, at);
            return true;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            List<Component> fresh;
            while ((fresh = Live().Where(c => !c.started).ToList()).Count > 0)
            {
                foreach (Component component in fresh.Where(Alive))
                {
                    component.started = true;
                    Send(component, "Start");
                }
            }
            Input.fire1 = clicking;
            Event.current.mousePosition = clickedAt;
            if (clicked != null)
            {
                clicked.components.Where(Alive).ToList().ForEach(c => Send(c, "OnMouseUp"));
            }
            SendAll("Update");
            SendAll("LateUpdate");
            drawn.Clear();
            buttons.Clear();
            SendAll("OnGUI");
            clicking = false;
            clicked = null;
            pressed = null;
            Input.fire1 = false;
            foreach (GameObject due in dueToDestroy.Where(d => d.Value <= now).Select(d => d.Key).ToList())
            {
                Perish(due);
            }
            objects.RemoveAll(o => o.destroyed);
            if (levelToLoad is int level)
            {
                levelToLoad = null;
                Load(level);
            }
        }

        internal static void Join(GameObject gameObject)
        {
            if (!gameObject.asset)
            {
                objects.Add(gameObject);
            }
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(IsActive);

        static bool IsActive(GameObject gameObject) => !gameObject.destroyed && gameObject.activeInHierarchy;

        /// <summary>Awake runs when a component joins the level; while a level is built, once it is whole.</summary>
        internal static void Awaken(Component component)
        {
            if (component.gameObject.asset)
            {
                return;
            }
            if (waking != null)
            {
                waking.Add(component);
            }
            else
            {
                Send(component, "Awake");
            }
        }

        /// <summary>As in the engine, the object stays until the end of the frame in which its time comes.</summary>
        internal static void Destroy(GameObject gameObject, float delay) => dueToDestroy[gameObject] = now + delay;

        static void Perish(GameObject gameObject)
        {
            dueToDestroy.Remove(gameObject);
            gameObject.destroyed = true;
            foreach (GameObject child in objects.Where(o => o.transform.parent?.gameObject == gameObject).ToList())
            {
                Perish(child);
            }
        }

        static void Load(int level)
        {
            objects.RemoveAll(o => !o.kept);
            drawn.Clear();
            buttons.Clear();
            waking = new List<Component>();
            Application.levels[level]();
            Application.loadedLevel = level;
            List<Component> built = waking;
            waking = null;
            built.ForEach(c => Send(c, "Awake"));
        }

        static IEnumerable<Component> Live() => Active().SelectMany(o => o.components);

        static bool Alive(Component component) => IsActive(component.gameObject);

        static void SendAll(string message)
        {
            foreach (Component component in Live().Where(c => c.started).ToList())
            {
                if (Alive(component) && (component as MonoBehaviour)?.enabled != false)
                {
                    // Each script's OnGUI starts with the GUI matrix unscaled.
                    GUI.matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
                    Send(component, message);
                }
            }
        }

        /// <summary>Calls the message method if the script has one; an error is logged, as the engine does, and the frame goes on.</summary>
        static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{component.GetType().Name}.{message}: {e.GetType().Name}: {e.Message}");
            }
        }
    }
}

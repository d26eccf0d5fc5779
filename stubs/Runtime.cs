// Stand-in for the Unity engine's services that the scripts call: time, levels, input, immediate
// GUI, sound and assets. Art and sound are blank named placeholders; what a frame draws and plays is
// recorded by EngineLoop for the start to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        internal static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

        public static int loadedLevel { get; internal set; }

        /// <summary>The level is built at the end of the frame.</summary>
        public static void LoadLevel(int index) => EngineLoop.levelToLoad = index;

        /// <summary>Stand-in only: the game gives the builder of each level index, as its levels would.</summary>
        public static void AddLevel(int index, Action builder) => levels[index] = builder;
    }

    public static class Input
    {
        internal static bool fire1;

        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire1;
    }

    public class Event
    {
        public static Event current { get; } = new Event();

        public Vector2 mousePosition;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 450;
    }

    public enum ScaleMode
    {
        ScaleToFit
    }

    public class GUISkin : Object
    {
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; }

        public static void DrawTexture(Rect position, Texture2D image) => EngineLoop.drawn.Add(image.name);

        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            DrawTexture(position, image);

        /// <summary>True once after the start presses the button drawn with this style.</summary>
        public static bool Button(Rect position, string text, string style)
        {
            Vector3 scale = matrix.scale;
            EngineLoop.buttons[style] = new Vector2((position.x + position.width / 2) * scale.x, (position.y + position.height / 2) * scale.y);
            if (EngineLoop.pressed != style)
            {
                return false;
            }
            EngineLoop.pressed = null;
            return true;
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => EngineLoop.sounds.Add(clip.name);
    }

    public class AnimationCurve
    {
        float startTime, startValue, endTime, endValue;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve { startTime = timeStart, startValue = valueStart, endTime = timeEnd, endValue = valueEnd };

        public float Evaluate(float time) =>
            startValue + (endValue - startValue) * Math.Clamp((time - startTime) / (endTime - startTime), 0, 1);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>Nothing to unload: the stand-in keeps no assets apart from the objects.</summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    /// <summary>The engine's UI button: a click on its object runs the listeners it was given.</summary>
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        void OnMouseUp() => onClick.Invoke();
    }
}

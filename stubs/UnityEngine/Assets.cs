// Stand-in for the Unity engine (not the engine's code): textures, renderers, colliders, GUI, animators,
// sound, touches and the screen, with only the members that the game's scripts call, plus what the
// program and its tests set or read. Nothing is drawn or played: each change is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// One texture for each file in Resources/path beside the program, in file name order and
        /// named after the file.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string str_Folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(str_Folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(str_Folder).OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }

        /// <summary>
        /// Nothing is held apart from what the scene holds, so nothing is freed.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture value)
        {
            if (GetTexture(propertyName) != value)
            {
                Engine.Print(name + " " + propertyName + " = " + value.name);
            }
            textures[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            return textures.TryGetValue(propertyName, out Texture texture) ? texture : null;
        }
    }

    public class Renderer : Component
    {
        private bool bl_Enabled = true;
        private Material sharedMaterial;

        public bool enabled
        {
            get => bl_Enabled;
            set => Engine.Switch(ref bl_Enabled, value, this, "renderer");
        }

        public Material material => sharedMaterial ??= new Material { name = gameObject.name + " material" };
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        private bool bl_Enabled = true;

        public bool enabled
        {
            get => bl_Enabled;
            set => Engine.Switch(ref bl_Enabled, value, this, "collider");
        }
    }

    public class MeshCollider : Collider
    {
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public static class GUI
    {
        /// <summary>
        /// The texture drawn last.
        /// </summary>
        public static Texture drawnTexture { get; private set; }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            if (image != drawnTexture)
            {
                Engine.Print("GUI draws " + image.name);
            }
            drawnTexture = image;
        }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    /// <summary>
    /// Holds bool parameters; no controller asset exists, so the current state is the one the
    /// scene sets and no transition is played.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public string currentState { get; set; }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
            {
                Engine.Print(gameObject.name + " " + name + (value ? " = true" : " = false"));
            }
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool bl_Value) && bl_Value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(currentState);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string str_Name;

        internal AnimatorStateInfo(string name)
        {
            str_Name = name;
        }

        public bool IsName(string name) => name == str_Name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public void Play()
        {
            Engine.Print(gameObject.name + " plays " + clip.name);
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
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// The fingers on the screen this frame, as the program or a test sets them.
        /// </summary>
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }
}

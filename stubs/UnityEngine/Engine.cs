// Stand-in for the Unity engine (not the engine's code): the frame loop, scenes, coroutines and time, and
// one printed line, with the game time, for each change a player would see or hear. The scenes
// themselves are builders that the program registers in Engine.Scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyAccess = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Builders that make a scene's objects, by scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<AsyncOperation> Operations = new List<AsyncOperation>();
        private static readonly HashSet<MonoBehaviour> Started = new HashSet<MonoBehaviour>();
        private static readonly List<IEnumerator> Coroutines = new List<IEnumerator>();
        internal static string str_NextScene;
        private static int it_Frames;
        private static bool bl_Building;

        /// <summary>
        /// Starts the game afresh at that scene and plays its first frame.
        /// </summary>
        public static void Start(string scene)
        {
            it_Frames = 0;
            Time.time = 0;
            Input.touches = new Touch[0];
            Load(scene);
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * Application.targetFrameRate); frame > 0; frame--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.deltaTime = 1f / Application.targetFrameRate;
            Time.time = it_Frames++ * Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours.Where(awake => awake.enabled).ToList())
            {
                if (Started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            Broadcast("Update");
            Resume(wait => !(wait is WaitForEndOfFrame) && !(wait is AsyncOperation operation && !operation.isDone));
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            Resume(wait => wait is WaitForEndOfFrame);
            string str_Scene = str_NextScene ?? Operations.FirstOrDefault(operation => operation.isDone)?.sceneName;
            if (str_Scene != null)
            {
                Load(str_Scene);
            }
        }

        /// <summary>
        /// Ends the old scene's objects and coroutines, makes all of the new scene's objects, then
        /// wakes each behaviour.
        /// </summary>
        private static void Load(string scene)
        {
            Objects.Clear();
            Behaviours.Clear();
            Started.Clear();
            Coroutines.Clear();
            Operations.Clear();
            str_NextScene = null;
            Application.loadedLevelName = scene;
            Print("scene " + scene + " loaded");
            bl_Building = true;
            Scenes[scene]();
            bl_Building = false;
            foreach (MonoBehaviour behaviour in Behaviours.ToList())
            {
                Call(behaviour, "Awake");
            }
        }

        private static void Broadcast(string methodName)
        {
            foreach (MonoBehaviour behaviour in Behaviours.Where(started => started.enabled && Started.Contains(started)).ToList())
            {
                Call(behaviour, methodName);
            }
        }

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, AnyAccess, null, Type.EmptyTypes, null);
            if (method != null)
            {
                Call(behaviour, method, null);
            }
        }

        internal static void Call(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>
        /// Runs the routine up to its first yield, as the engine does, then keeps it until it ends.
        /// </summary>
        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Coroutines.Add(routine);
            }
            return new Coroutine();
        }

        private static void Resume(Func<object, bool> ready)
        {
            foreach (IEnumerator routine in Coroutines.Where(waiting => ready(waiting.Current)).ToList())
            {
                if (!routine.MoveNext())
                {
                    Coroutines.Remove(routine);
                }
            }
        }

        internal static void Print(string change)
        {
            if (!bl_Building)
            {
                Console.WriteLine(Time.time.ToString("0.000", CultureInfo.InvariantCulture) + "  " + change);
            }
        }

        internal static void Switch(ref bool bl_State, bool bl_ToSet, Component component, string part)
        {
            if (bl_State != bl_ToSet)
            {
                Print(component.gameObject.name + " " + part + (bl_ToSet ? " on" : " off"));
            }
            bl_State = bl_ToSet;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The scene changes at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.str_NextScene = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation(name);
            Engine.Operations.Add(operation);
            return operation;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    /// <summary>
    /// A scene load whose progress rises evenly from 0 to 1 over 10 seconds of game time.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        private const float ft_LoadTime = 10f;
        private readonly float ft_StartTime = Time.time;
        internal readonly string sceneName;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public float progress => Math.Min(1f, (Time.time - ft_StartTime) / ft_LoadTime);
        public bool isDone => progress >= 1f;
    }
}

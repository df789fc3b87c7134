// Stand-in for the Unity engine (not available here): the frame loop, scene changes and the program's output, driven by the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int frameCount;
        internal static string pendingScene;
        internal static bool buildingScene;

        // Where the program's lines go: scene loads, Debug.Log, and what leaves the game.
        public static TextWriter Output = Console.Out;

        // The player's data folder (PlayerPrefs, the Steam stand-in's files).
        public static string DataDir = ".";

        // Builds a scene's root objects by name, as the scene file would have held them.
        public static Action<string> SceneBuilder;

        public static bool QuitRequested { get; set; }

        public static void Print(string line)
        {
            Output.WriteLine(line);
            Output.Flush();
        }

        // Every component of that kind on an active object, for the host.
        public static List<T> Find<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects)
            {
                if (!o.isDestroyed && o.activeInHierarchy)
                {
                    found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)c));
                }
            }
            return found;
        }

        public static void LoadFirstScene(string name)
        {
            pendingScene = name;
            ChangeScene();
        }

        // One frame in the engine's message order.
        public static void Step()
        {
            frameCount++;
            Time.time += FrameTime;
            Time.timeAsDouble += FrameTime;
            Input.BeginFrame();
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && b.Runs)
                {
                    b.started = true;
                    b.SendMessage("Start");
                }
            }
            Call("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && !c.Alive)
                {
                    c.done = true;
                }
                if (!c.done && c.Ready)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
            Call("LateUpdate");
            foreach (Object o in pendingDestroy.ToArray())
            {
                (o as GameObject)?.DestroyNow();
                if (o is Component c && !(o is Transform))
                {
                    c.isDestroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            pendingDestroy.Clear();
            behaviours.RemoveAll(b => b.isDestroyed);
            if (pendingScene != null)
            {
                ChangeScene();
            }
        }

        private static void Call(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && b.Runs)
                {
                    b.SendMessage(message);
                }
            }
        }

        private static void ChangeScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.isDestroyed && o.transform.parent == null && !o.isPersistent)
                {
                    o.DestroyNow();
                }
            }
            behaviours.RemoveAll(b => b.isDestroyed);
            Application.loadedLevelName = name;
            Print("[scene] " + name);
            // As when Unity loads a scene file: every object of the scene is in place before the first Awake.
            buildingScene = true;
            SceneBuilder?.Invoke(name);
            buildingScene = false;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.isDestroyed && b.gameObject.activeInHierarchy)
                {
                    b.AwakeOnce();
                }
            }
        }
    }
}

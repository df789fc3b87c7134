// Stand-in for the Unity engine (not available here): Application, Screen, Time, Debug, Cursor, QualitySettings, SystemInfo, AudioSettings.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }

        // The scene changes at the end of the frame, as in Unity.
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        /// <summary>
        /// This stub only prints the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.Print("[url] " + url);
        }

        /// <summary>
        /// The stub only prints and sets a flag for the host; Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Engine.Print("[quit]");
            Engine.QuitRequested = true;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        private static readonly Resolution[] available =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };

        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;
        public static float dpi
        {
            // A fixed value here; Unity reports the display's actual DPI.
            get { return 96f; }
        }

        public static Resolution[] resolutions
        {
            get { return (Resolution[])available.Clone(); }
        }

        /// <summary>
        /// This stub returns the window's size; in windowed mode Unity returns the desktop
        /// resolution instead.
        /// </summary>
        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height, refreshRate = 60 }; }
        }

        /// <summary>
        /// The change applies at once here; Unity applies it when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        internal static double timeAsDouble;

        /// <summary>
        /// Always one sixtieth of a second here; in Unity it is the real time the last frame took.
        /// </summary>
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }
    }

    public static class AudioSettings
    {
        public static double dspTime
        {
            get { return Time.timeAsDouble; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message == null ? "Null" : message.ToString());
        }

        // As in Unity, a script's exception is reported and the game goes on.
        public static void LogException(Exception exception)
        {
            Engine.Print("[exception] " + exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace?.Split('\n')[0].Trim());
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static float shadowDistance { get; set; }
        public static ShadowResolution shadowResolution { get; set; }
        public static int qualityLevel { get; private set; }

        public static void SetQualityLevel(int index)
        {
            qualityLevel = index;
        }
    }

    // A machine that supports every effect the game can turn on.
    public static class SystemInfo
    {
        public static bool supportsImageEffects
        {
            get { return true; }
        }

        public static int systemMemorySize
        {
            get { return 8192; }
        }

        public static int graphicsMemorySize
        {
            get { return 2048; }
        }

        public static int graphicsShaderLevel
        {
            get { return 50; }
        }

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
    }
}

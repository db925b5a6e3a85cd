// Stand-in for the engine's Time, Application, Screen, Input and Debug (no renderer, no device).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime;
        internal static double unscaledTime;
        static float scale = 1;

        public static float time { get { return (float)scaledTime; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This is the sum of fixed frame steps here, unlike Unity, where it is real elapsed
        /// wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledTime; } }
        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0 ? 0 : value; }
        }

        // One fixed frame of 1/targetFrameRate (30 while unset) seconds.
        internal static void Advance()
        {
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            float dt = 1f / fps;
            unscaledDeltaTime = dt;
            deltaTime = dt * scale;
            unscaledTime += dt;
            scaledTime += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            scaledTime = 0;
            unscaledTime = 0;
            scale = 1;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            frameCount = 0;
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        // Loads the scene at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        // GAME_PERSISTENT_DATA_PATH if set, else "game-save" under the user's local application data folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                        Environment.SpecialFolderOption.Create), "game-save");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 540 by 960 here, unlike Unity, which reports the real screen or
        /// window size.
        /// </summary>
        public static int width
        {
            get { return 540; }
        }

        public static int height
        {
            get { return 960; }
        }
    }

    public static class Input
    {
        // The host sets it for taps.
        public static Vector3 mousePosition { get; set; }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }

        // Nothing is drawn (no renderer).
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }
    }
}

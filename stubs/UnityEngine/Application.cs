// Stand-in for the Unity engine's Application: scene loading through Engine's registered builders (no engine here).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";

        /// <summary>The index of the loaded scene in the order of Engine.RegisterScene; -1 before any.</summary>
        public static int loadedLevel { get; private set; } = -1;

        /// <summary>Set by Quit() (there is no player to close); tests and the host read it.</summary>
        public static bool quitRequested { get; private set; }

        /// <summary>GAME_DATA_PATH if set, else &lt;temp&gt;/GameSave; created if missing. Read on each access.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "GameSave");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Drops the scene's objects (not DontDestroyOnLoad ones), runs the scene's builder, then
        /// sends OnLevelWasLoaded(index) to the survivors. Done at once.</summary>
        public static void LoadLevel(string name) => Engine.LoadLevel(name);

        /// <summary>As LoadLevel, done at the start of the next Engine.Frame; then isDone is true.</summary>
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadLevelAsync(name);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }

        internal static void SetLoaded(string name, int index)
        {
            loadedLevelName = name;
            loadedLevel = index;
        }

        internal static void Reset()
        {
            SetLoaded("", -1);
            quitRequested = false;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine.Application, UnityEngine.SceneManagement): scenes are host builders.
using System;

namespace UnityEngine
{
    public static class Application
    {
        internal static string s_LoadedLevelName = "";

        public static bool isPlaying
        {
            get { return true; }
        }

        // The scene loaded last ("" before any).
        public static string loadedLevelName
        {
            get { return s_LoadedLevelName; }
        }

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            Engine.QuitRequested = true;
        }

        // Only logged: never opens anything.
        public static void OpenURL(string url)
        {
            Console.WriteLine("[Application] OpenURL " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads the scene at the end of this frame (the next one when called between frames).
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}

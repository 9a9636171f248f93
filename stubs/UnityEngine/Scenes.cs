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

        /// <summary>The scene loaded last ("" before any).</summary>
        public static string loadedLevelName
        {
            get { return s_LoadedLevelName; }
        }

        /// <summary>Loads the scene at the end of this frame (the next one when called between frames).</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            Engine.QuitRequested = true;
        }

        /// <summary>Only logged: never opens anything.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[Application] OpenURL " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_Name;

        public string name
        {
            get { return m_Name; }
        }
    }

    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of this frame (the next one when called between frames).</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.m_Name = Application.s_LoadedLevelName;
            return scene;
        }
    }
}

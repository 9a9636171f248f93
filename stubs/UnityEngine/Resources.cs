// Stand-in for the Unity engine (UnityEngine.Resources): text files, host-registered prefabs and blank art.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// A prefab the host registered under the path, else a TextAsset from Resources/path(.json|.txt|.bytes);
        /// null for anything else (and for "").
        /// </summary>
        public static Object Load(string path)
        {
            return Engine.LoadResource(path, typeof(Object));
        }

        /// <summary>As Load(path), and a blank placeholder for Texture, Texture2D, Sprite and AudioClip.</summary>
        public static T Load<T>(string path) where T : Object
        {
            return Engine.LoadResource(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return Engine.LoadResource(path, systemTypeInstance);
        }
    }
}

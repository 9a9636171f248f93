// Stand-in for the Unity engine (UnityEngine.Resources): text files, host-registered prefabs and blank art.
namespace UnityEngine
{
    public static class Resources
    {
        // A prefab the host registered under the path, else a TextAsset from Resources/path(.json|.txt|.bytes).
        public static Object Load(string path)
        {
            return Engine.LoadResource(path, typeof(Object));
        }

        // As Load(path), and a blank placeholder for Texture, Texture2D and Sprite.
        public static T Load<T>(string path) where T : Object
        {
            return Engine.LoadResource(path, typeof(T)) as T;
        }
    }
}

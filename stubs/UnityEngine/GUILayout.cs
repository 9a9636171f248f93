// Stand-in for the Unity engine (UnityEngine.GUILayout): nothing is drawn; the host presses buttons by label.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        internal static HashSet<string> s_Pending = new HashSet<string>();
        internal static HashSet<string> s_Pressed = new HashSet<string>();

        // True once, in the OnGUI of the frame after the host pressed this label.
        public static bool Button(string text)
        {
            return text != null && s_Pressed.Remove(text);
        }
    }
}

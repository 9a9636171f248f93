// Stand-in for CnControls (on-screen touch controls): no touches here; the axes read what the host sets.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CnInputManager()
        {
            Engine.Resetting += () => axes.Clear();
        }

        /// <summary>The axis value the host set, or 0.</summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axisName != null && axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>For the host: what GetAxis answers for that axis until set again or Engine.Reset.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    /// <summary>The on-screen direction pad.</summary>
    public class DpadAxis : MonoBehaviour
    {
        /// <summary>Lets go of the touch with that pointer id; no touch is ever held here.</summary>
        public void TryRelease(int pointerId)
        {
        }
    }
}

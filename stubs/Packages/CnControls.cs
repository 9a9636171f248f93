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
            Engine.Resetting += axes.Clear;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        /// <summary>For the host: what GetAxis answers until set again or Engine.Reset (unset: 0).</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    /// <summary>The on-screen direction pad.</summary>
    public class DpadAxis : MonoBehaviour
    {
        /// <summary>Lets go of a touch; none is ever held here.</summary>
        public void TryRelease(int pointerId)
        {
        }
    }
}

// Stand-in for the Unity engine (UnityEngine.Coroutine, WaitForSeconds): stepped once a frame.
using System.Collections;

namespace UnityEngine
{
    // Waits the given seconds of game (scaled) time.
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    // A running coroutine; yield it to wait until it ends.
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_LastStepFrame;
        internal double m_WaitUntil = double.NegativeInfinity;
        internal Coroutine m_WaitFor;

        internal Coroutine()
        {
        }
    }
}

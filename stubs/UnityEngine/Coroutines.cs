// Stand-in for the Unity engine (UnityEngine.Coroutine): stepped once a frame.
using System.Collections;

namespace UnityEngine
{
    // A running coroutine; yield it to wait until it ends.
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_LastStepFrame;
        internal Coroutine m_WaitFor;

        internal Coroutine()
        {
        }
    }
}

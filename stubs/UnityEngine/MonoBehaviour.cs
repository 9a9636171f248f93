// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): no rendering, physics or sound.
using System;
using System.Collections;

namespace UnityEngine
{
    // The engine calls Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable
    // and OnDestroy by name, as Unity does.
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_OnEnableCalled;
        internal bool m_Started;
        internal bool m_Queued;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Calls the method (no parameters, any visibility) after time seconds of game time.
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            return Engine.StartCoroutine(this, routine);
        }
    }
}

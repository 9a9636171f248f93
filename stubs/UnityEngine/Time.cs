// Stand-in for the Unity engine (UnityEngine.Time): the clock that Engine.Frame advances.
namespace UnityEngine
{
    /// <summary>
    /// Moves only when Advance is called, so realtimeSinceStartup equals unscaledTime, unlike
    /// Unity, where it follows the real clock; Reset zeroes everything and puts timeScale back to
    /// 1.
    /// </summary>
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedUpdate;

        // Game time in seconds: the sum of deltaTime over the frames.
        public static float time
        {
            get { return (float)s_Time; }
        }

        // This frame's length times timeScale (fixedDeltaTime, 0.02, inside FixedUpdate).
        public static float deltaTime
        {
            get { return s_InFixedUpdate ? 0.02f : s_DeltaTime; }
        }

        public static float unscaledTime
        {
            get { return (float)s_UnscaledTime; }
        }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)s_UnscaledTime; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            s_DeltaTime = seconds * timeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += seconds;
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = 0;
            s_DeltaTime = unscaledDeltaTime = 0f;
            s_FrameCount = 0;
            s_InFixedUpdate = false;
            timeScale = 1f;
        }
    }
}

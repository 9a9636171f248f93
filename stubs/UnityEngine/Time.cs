// Stand-in for the Unity engine (UnityEngine.Time): the clock that Engine.Frame advances.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedUpdate;
        private static float s_TimeScale = 1f;

        /// <summary>Game time in seconds: the sum of deltaTime over the frames.</summary>
        public static float time
        {
            get { return (float)s_Time; }
        }

        /// <summary>This frame's length times timeScale (fixedDeltaTime inside FixedUpdate).</summary>
        public static float deltaTime
        {
            get { return s_InFixedUpdate ? fixedDeltaTime : s_DeltaTime; }
        }

        public static float unscaledTime
        {
            get { return (float)s_UnscaledTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        /// <summary>The host's clock: unscaled seconds since the start (or the last Engine.Reset).</summary>
        public static float realtimeSinceStartup
        {
            get { return (float)s_UnscaledTime; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set
            {
                if (value < 0f)
                {
                    Debug.LogError("Time.timeScale is out of range. The value cannot be less than 0.");
                    return;
                }
                s_TimeScale = value;
            }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float seconds)
        {
            s_UnscaledDeltaTime = seconds;
            s_DeltaTime = seconds * s_TimeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += seconds;
            s_FrameCount++;
        }

        internal static void ResetAll()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_FrameCount = 0;
            s_InFixedUpdate = false;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}

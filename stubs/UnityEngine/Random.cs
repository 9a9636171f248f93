// Stand-in for the Unity engine (UnityEngine.Random): a pseudo-random source with Unity's ranges.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        // 0 to 1, both included.
        public static float value => generator.Next(0, 0x1000001) / (float)0x1000000;

        // min included, max excluded (with min > max: max excluded, min included).
        public static int Range(int min, int max)
        {
            if (min > max)
            {
                return (int)(min - generator.NextInt64((long)min - max));
            }
            return (int)(min + generator.NextInt64((long)max - min));
        }

        // Both ends included.
        public static float Range(float min, float max) => min + (max - min) * value;

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                    {
                        return p;
                    }
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = insideUnitSphere;
                    if (p.sqrMagnitude > 1e-4f)
                    {
                        return p.normalized;
                    }
                }
            }
        }
    }
}

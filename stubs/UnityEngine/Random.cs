// Stand-in for the Unity engine (UnityEngine.Random): a seedable pseudo-random source with Unity's ranges.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random(Environment.TickCount);
        static int currentSeed = Environment.TickCount;

        /// <summary>Restarts the sequence from the given seed (the same seed gives the same numbers).</summary>
        public static void InitState(int seed)
        {
            currentSeed = seed;
            generator = new System.Random(seed);
        }

        public static int seed
        {
            get { return currentSeed; }
            set { InitState(value); }
        }

        /// <summary>A number from 0 to 1, both included.</summary>
        public static float value
        {
            get { return generator.Next(0, 0x1000001) / (float)0x1000000; }
        }

        /// <summary>An int from min (included) to max (excluded); min itself when the two are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)(min + generator.NextInt64((long)max - min));
            }
            if (min > max)
            {
                return (int)(min - generator.NextInt64((long)min - max));
            }
            return min;
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>A point inside (or on) the sphere of radius 1.</summary>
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

        /// <summary>A point on the surface of the sphere of radius 1.</summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = insideUnitSphere;
                    float sqr = p.sqrMagnitude;
                    if (sqr > 1e-4f)
                    {
                        return p / (float)Math.Sqrt(sqr);
                    }
                }
            }
        }

        /// <summary>A point inside (or on) the circle of radius 1.</summary>
        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    Vector2 p = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                    {
                        return p;
                    }
                }
            }
        }
    }
}

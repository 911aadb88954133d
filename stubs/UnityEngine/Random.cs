// Stand-in for the Unity engine (UnityEngine): the shared random number generator.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static int _seed = Environment.TickCount;
        static System.Random _rng = new System.Random(_seed);

        public static int seed { get => _seed; set { _seed = value; _rng = new System.Random(value); } }
        /// <summary>
        /// NextDouble never yields 1, so value stays below 1 and the float Range stays below max
        /// here, while Unity documents both as inclusive.
        /// </summary>
        public static float value => (float)_rng.NextDouble();
        // Integer range: max is exclusive (returns min when max <= min).
        public static int Range(int min, int max) => max <= min ? min : _rng.Next(min, max);
        // Float range: between min and max.
        public static float Range(float min, float max) => min + (float)_rng.NextDouble() * (max - min);
        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = _rng.NextDouble() * 2 * Math.PI, r = Math.Sqrt(_rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v = onUnitSphere;
                return v * (float)Math.Pow(_rng.NextDouble(), 1.0 / 3.0);
            }
        }
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = _rng.NextDouble() * 2 - 1, a = _rng.NextDouble() * 2 * Math.PI, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r), (float)z);
            }
        }
        public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
    }
}

// Stand-in for Unity (not here): jobs run as plain C#; Unity.Mathematics is our own.
using System;
using System.Threading.Tasks;

namespace Unity.Burst
{
    public enum FloatMode { Fast }

    public class BurstCompileAttribute : Attribute { public FloatMode FloatMode { get; set; } }

    public class BurstDiscardAttribute : Attribute { }
}

namespace Unity.Collections
{
    public enum Allocator { TempJob }

    public struct NativeArray<T>
    {
        private T[] items; // shared by the copies

        /// <summary>
        /// The allocator is ignored and a managed array holds the elements, while Unity allocates
        /// native memory according to it.
        /// </summary>
        public NativeArray(int length, Allocator allocator) => items = new T[length];

        public int Length => items.Length;

        public T this[int index] { get => items[index]; set => items[index] = value; }

        /// <summary>
        /// Only this copy drops the array, so other copies keep reading it, while Unity frees the
        /// memory that all copies share.
        /// </summary>
        public void Dispose() => items = null;
    }
}

namespace Unity.Jobs
{
    public interface IJob
    {
        void Execute();
    }

    public record struct JobHandle(Task Task)
    {
        public void Complete() => Task.Wait();
    }

    public static class IJobExtensions
    {
        public static JobHandle Schedule<T>(this T job) where T : struct, IJob =>
            new JobHandle(Task.Run(job.Execute));
    }
}

namespace Unity.Mathematics
{
    public struct float2(float x, float y)
    {
        public float x = x, y = y;

        public static float2 operator *(float2 a, float b) => new(a.x * b, a.y * b);
    }

    // 2D simplex noise: skew onto the triangle grid, add up the three corners.
    public static class @noise
    {
        private const float F = .366025404f, G = .211324865f;

        public static float snoise(float2 v)
        {
            float s = (v.x + v.y) * F;
            int i = (int)Math.Floor(v.x + s), j = (int)Math.Floor(v.y + s);
            float t = (i + j) * G, x = v.x - i + t, y = v.y - j + t;
            int a = x > y ? 1 : 0;
            return 70f * (Corner(x, y, i, j) + Corner(x - a + G, y - 1 + a + G, i + a, j + 1 - a)
                + Corner(x - 1 + 2 * G, y - 1 + 2 * G, i + 1, j + 1));
        }

        // Falloff times the dot with a hashed gradient (+-1, +-1).
        private static float Corner(float x, float y, int i, int j)
        {
            float t = .5f - x * x - y * y;
            if (t <= 0f) return 0f;
            uint h = (uint)(i * 1619 + j * 31337) * 2654435761u;
            t *= t;
            return t * t * ((h >> 31 == 0 ? x : -x) + ((h >> 30 & 1) == 0 ? y : -y));
        }
    }
}

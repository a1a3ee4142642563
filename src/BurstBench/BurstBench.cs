using System;
using System.Diagnostics;
using SeedsAndCircuits.DebugConsole;
using SeedsAndCircuits.Mods;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using Unity.Mathematics;

namespace BurstBench
{
    public sealed class BurstBench : Mod
    {
        /// <summary>
        /// 1 &lt;&lt; 20 is 1,048,576 values, which the job lays out as a 1024 by 1024 grid.
        /// </summary>
        private const int Count = 1 << 20;

        public override void OnLoad() => Log(Bench());

        [ConsoleCommand("burst.bench", "Times a Burst job against the same loop in plain C#.", Local = true)]
        private static string Bench()
        {
            // Both TempJob arrays are freed in the finally block, even if a run throws.
            var values = new NativeArray<float>(Count, Allocator.TempJob);
            var isBurst = new NativeArray<int>(1, Allocator.TempJob);
            try
            {
                var job = new NoiseJob { Values = values, IsBurst = isBurst };
                // This untimed first run absorbs one-time startup cost, so the timed run below
                // measures only the work.
                job.Schedule().Complete();

                var timer = Stopwatch.StartNew();
                job.Schedule().Complete();
                double burst = timer.Elapsed.TotalMilliseconds;
                bool compiled = isBurst[0] == 1;

                timer.Restart();
                // Calling Execute directly runs the same loop as ordinary managed code on this
                // thread and overwrites Values.
                job.Execute();
                double managed = timer.Elapsed.TotalMilliseconds;

                return string.Format("Job: {0:0.00} ms ({1}), plain C#: {2:0.00} ms, {3:0.0}x. Checksum {4:0.000}",
                    burst, compiled ? "Burst" : "not Burst", managed, managed / Math.Max(burst, 0.001), values[Count / 2]);
            }
            finally
            {
                values.Dispose();
                isBurst.Dispose();
            }
        }

        [BurstCompile(FloatMode = FloatMode.Fast)]
        private struct NoiseJob : IJob
        {
            public NativeArray<float> Values;
            public NativeArray<int> IsBurst;

            public void Execute()
            {
                int burst = 1;
                // Burst strips BurstDiscard calls, so burst stays 1 only in compiled code, while
                // managed code sets it to 0.
                NotBurst(ref burst);
                IsBurst[0] = burst;
                for (int i = 0; i < Values.Length; i++)
                {
                    // Index 1025 maps to cell (1, 1), scaled to (0.05, 0.05).
                    float2 p = new float2(i % 1024, i / 1024) * 0.05f;
                    float sum = 0f;
                    float amp = .5f;
                    // Four octaves double the frequency and halve the weight each time: 0.5, 0.25,
                    // 0.125, 0.0625.
                    for (int o = 0; o < 4; o++)
                    {
                        sum += noise.snoise(p) * amp;
                        p *= 2f;
                        amp *= .5f;
                    }
                    Values[i] = sum;
                }
            }

            [BurstDiscard]
            private static void NotBurst(ref int burst) => burst = 0;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Processor load from the Windows performance counters, 0 to 1, sampled every
    /// CpuRefreshRate ms once the first effect asks for it.
    /// </summary>
    public static class CpuUsageReader
    {
        private static PerformanceCounter counter;
        private static readonly UsageSampler sampler = new UsageSampler("CPU", ReadCounter, () => CEE.Options.Settings.CpuRefreshRate, 20);

        private static double ReadCounter()
        {
            if (counter == null)
                counter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
            return counter.NextValue() / 100.0;
        }

        public static double GetUsage()
        {
            return sampler.GetUsage();
        }

        /// <summary>
        /// Element 0 is the ring-buffer position of the newest reading; the readings are in 1..20.
        /// </summary>
        public static double[] GetUsageHistory()
        {
            return sampler.GetHistory();
        }
    }

    /// <summary>
    /// Graphics load from the Windows "GPU Engine" performance counters: the 3D engines' use added
    /// up over all processes, 0 to 1, sampled every GpuRefreshRate ms.
    /// </summary>
    public static class GpuUsageReader
    {
        private static readonly UsageSampler sampler = new UsageSampler("GPU", ReadCounters, () => CEE.Options.Settings.GpuRefreshRate, 1);

        private static readonly Dictionary<string, PerformanceCounter> counters = new Dictionary<string, PerformanceCounter>();

        /// <summary>
        /// Processes come and go, so the instances are listed again for every sample; a counter is
        /// kept while its instance lives, since a rate reads 0 on its first sample.
        /// </summary>
        private static double ReadCounters()
        {
            var instances = new PerformanceCounterCategory("GPU Engine").GetInstanceNames()
                .Where(instance => instance.EndsWith("engtype_3D")).ToList();
            foreach (var gone in counters.Keys.Except(instances).ToList())
            {
                counters[gone].Dispose();
                counters.Remove(gone);
            }
            double total = 0;
            foreach (var instance in instances)
            {
                if (!counters.TryGetValue(instance, out var counter))
                    counters[instance] = counter = new PerformanceCounter("GPU Engine", "Utilization Percentage", instance);
                total += counter.NextValue();
            }
            return total / 100.0;
        }

        public static double GetUsage()
        {
            return sampler.GetUsage();
        }
    }

    /// <summary>
    /// Calls a reading function on a timer that starts with the first request, keeps the latest
    /// value (clamped to 0..1) and a ring buffer of the last readings. A reading that fails is
    /// logged once and counts as 0.
    /// </summary>
    internal class UsageSampler
    {
        private readonly string name;
        private readonly Func<double> read;
        private readonly Func<int> refreshMs;
        private readonly double[] history;
        private Timer timer;
        private double usage;
        private bool failureLogged;

        public UsageSampler(string name, Func<double> read, Func<int> refreshMs, int historyLength)
        {
            this.name = name;
            this.read = read;
            this.refreshMs = refreshMs;
            history = new double[historyLength + 1];
        }

        public double GetUsage()
        {
            if (timer == null)
            {
                // Sample reschedules through the field, so the timer starts only once it is set.
                timer = new Timer(Sample, null, Timeout.Infinite, Timeout.Infinite);
                timer.Change(0, Timeout.Infinite);
            }
            return usage;
        }

        public double[] GetHistory()
        {
            GetUsage();
            lock (history)
                return (double[])history.Clone();
        }

        private void Sample(object state)
        {
            try
            {
                usage = Math.Max(0, Math.Min(1, read()));
            }
            catch (Exception ex)
            {
                usage = 0;
                if (!failureLogged)
                    Log.NewMessage(LogType.Warning, $"Could not read the {name} usage: {ex.Message}");
                failureLogged = true;
            }
            lock (history)
            {
                int position = (int)history[0] % (history.Length - 1) + 1;
                history[position] = usage;
                history[0] = position;
            }
            timer.Change(Math.Max(1, refreshMs()), Timeout.Infinite);
        }
    }
}

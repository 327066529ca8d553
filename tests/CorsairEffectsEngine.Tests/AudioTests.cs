/*
 * Drives the audio aggregators with fixed samples and checks what they report: SampleAggregator
 * raises FftCalculated once for each full block of fftLength samples, and VolumeAggregator keeps a
 * peak for each channel until it is read.
 */
using System;
using System.Linq;
using CorsairEffectsEngine.EngineComponents;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class AudioTests
    {
        [Fact]
        public void ASineWaveGivesOneTransformPerFftLengthWithItsPeakAtTheSinesBin()
        {
            const int fftLength = 256, bin = 16;
            var aggregator = new SampleAggregator(fftLength);
            int transforms = 0, peak = -1;
            aggregator.FftCalculated += (sender, e) =>
            {
                transforms++;
                // Only the first half of the bins is searched; a sine of 16 cycles in 256 samples
                // should peak at bin 16.
                var magnitudes = e.Result.Take(fftLength / 2).Select(c => Math.Sqrt(c.X * c.X + c.Y * c.Y)).ToList();
                peak = magnitudes.IndexOf(magnitudes.Max());
            };

            // 2 × 256 + 10 = 522 samples fill two blocks, and the last 10 do not complete a third,
            // so exactly two transforms fire.
            for (int i = 0; i < fftLength * 2 + 10; i++)
            {
                float sample = (float)Math.Sin(2 * Math.PI * bin * i / fftLength);
                aggregator.Add(sample, sample);
            }

            Assert.Equal(2, transforms);
            Assert.Equal(bin, peak);
        }

        [Fact]
        public void AnFftLengthThatIsNoPowerOfTwoIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new SampleAggregator(1000));
        }

        [Fact]
        public void VolumeAggregatorGivesThePeakOfEachChannelSinceTheLastRead()
        {
            var volume = new VolumeAggregator();
            volume.Add(0.25f, 0.5f);
            volume.Add(0.125f, 0.75f);

            Assert.Equal(new[] { 0.25f, 0.75f }, volume.GetValues());
            // Reading resets the peaks, so a second read with nothing added gives zeros.
            Assert.Equal(new[] { 0f, 0f }, volume.GetValues());
        }
    }
}

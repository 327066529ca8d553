using System;
using NAudio.Dsp;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Gathers audio samples (both channels mixed to one) until fftLength are in, applies a Hann
    /// window and runs NAudio's FFT, then raises FftCalculated with the result and starts over.
    /// </summary>
    public class SampleAggregator
    {
        public event EventHandler<FftEventArgs> FftCalculated;

        private readonly Complex[] fftBuffer;
        private readonly FftEventArgs fftArgs;
        private readonly int fftLength;
        private readonly int m;
        private int fftPos;

        /// <summary>
        /// fftLength must be a power of two, as NAudio's FFT takes its base-2 logarithm.
        /// </summary>
        public SampleAggregator(int fftLength)
        {
            if (fftLength < 2 || (fftLength & (fftLength - 1)) != 0)
                throw new ArgumentException("The FFT length must be a power of two.", nameof(fftLength));
            this.fftLength = fftLength;
            m = (int)Math.Log(fftLength, 2.0);
            fftBuffer = new Complex[fftLength];
            fftArgs = new FftEventArgs(fftBuffer);
        }

        public void Add(float left, float right)
        {
            fftBuffer[fftPos].X = (float)((left + right) / 2 * FastFourierTransform.HannWindow(fftPos, fftLength));
            fftBuffer[fftPos].Y = 0;
            fftPos++;
            if (fftPos >= fftLength)
            {
                fftPos = 0;
                FastFourierTransform.FFT(true, m, fftBuffer);
                FftCalculated?.Invoke(this, fftArgs);
            }
        }
    }

    /// <summary>
    /// The buffer is reused for the next transform, so a listener copies what it keeps.
    /// </summary>
    public class FftEventArgs : EventArgs
    {
        public Complex[] Result { get; }

        public FftEventArgs(Complex[] result)
        {
            Result = result;
        }
    }

    /// <summary>
    /// Keeps the highest left and right levels given since the last read, so a frame drawn after
    /// several audio buffers shows their peak.
    /// </summary>
    public class VolumeAggregator
    {
        private readonly float[] peaks = new float[2];

        public void Add(float left, float right)
        {
            lock (peaks)
            {
                peaks[0] = Math.Max(peaks[0], left);
                peaks[1] = Math.Max(peaks[1], right);
            }
        }

        /// <summary>
        /// Left, then right, 0 to 1; reading starts the next peak.
        /// </summary>
        public float[] GetValues()
        {
            lock (peaks)
            {
                var values = (float[])peaks.Clone();
                peaks[0] = 0;
                peaks[1] = 0;
                return values;
            }
        }
    }
}

/*
 * Draws an audio spectrum as a line graph on the keyboard mask and drives mouse and mousepad from
 * the same capture. Each frame takes an FFT frame from AudioCapture, limits it to the bins inside
 * the configured frequency range, and averages groups of BinsPerPoint bins into one height. Each
 * group's bin index is mapped to a column and consecutive points are joined with slopes. The
 * static lastCoord carries each point into the next AddResult call, so points are added in rising
 * bin order within a frame.
 */
using CorsairEffectsEngine.EngineComponents;
using System;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Dsp;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class Spectrograph
    {
        private static Coordinate thisCoord;
        private static Coordinate lastCoord;
        private static SpectroMouseLight mouseLight = new SpectroMouseLight();

        public static void Render(ref EngineComponents.Layer layer)
        {
            Complex[] fftFrame = AudioCapture.GetFrame();

            // No frame available: nothing is drawn this call, including mouse and mousepad.
            if (fftFrame == null) return;

            int lowFreq = FindLowestBin(AudioCapture.AudioSampleRate, fftFrame.Length, layer.SpectroSettings.FrequencyMin);
            int highFreq = FindHighestBin(AudioCapture.AudioSampleRate, fftFrame.Length, layer.SpectroSettings.FrequencyMax);
            int BinsPerPoint = layer.SpectroSettings.BinsPerPoint;

            // Reset each frame, so the first segment rises from the left edge at height 0.
            lastCoord = new Coordinate(0, 0);

            for (int i = lowFreq; i < highFreq; i += BinsPerPoint)
            {
                double tempYPos = 0;

                for (int n = 0; n < BinsPerPoint; n++)
                {
                    tempYPos += GetYPosLog(fftFrame[i + n], SelectedDevices.Keyboard.Width, i, lowFreq, highFreq, ref layer);
                }

                // Passes the group's average height in rows.
                AddResult(i, tempYPos / BinsPerPoint, lowFreq, highFreq, ref layer);
            }

            // Near-silent peaks do not call SetNew, so this frame leaves the mouse light's stored
            // value unchanged.
            if (AudioCapture.masterPeakValue > 0.001)
                mouseLight.SetNew(AudioCapture.masterPeakValue);

            layer.Mouse.AddAll(mouseLight.GetLum(100));

            // Volume bars
            float[] channelVolumes = AudioCapture.channelVolumes;
            layer.Mousepad.Mousepad_FillBothBars(channelVolumes);

            if (SelectedDevices.Keyboard.Name == "K95 RGB Platinum")
                layer.Keyboard.FillBothBars(channelVolumes);

            if (layer.SpectroSettings.UseFadeTime)
            {
                layer.Keyboard.SpectroPixelsToMask();
            }
        }

        /// <summary>
        /// Turns a bin group into a point, with x from the bin's place in the range and y as the
        /// truncated height, then draws from the previous point.
        /// </summary>
        private static void AddResult(int index, double power, int lowestBin, int highestBin, ref Layer layer)
        {
            thisCoord = new Coordinate(
                CalculateBinPos(index, lowestBin, highestBin, (SelectedDevices.Keyboard.Width - 1), ref layer),
                (int)power);

            layer.Keyboard.AddSpectroSlope(lastCoord, thisCoord, 255);

            lastCoord = thisCoord;
        }

        private static int FindLowestBin(int inputFrequency, int sampleCount, int minFrequency)
        {
            for (int bin = 0; bin < sampleCount / 2; bin++)
            {
                // Bin frequency is bin * rate / count in integer math; e.g. 48000 Hz and 1024
                // samples give 140 for bin 3 and 93 for bin 2, so a 100 Hz minimum returns 3. Only
                // the lower half of the bins is searched, and 0 is returned if none qualifies.
                if (bin * inputFrequency / sampleCount >= minFrequency)
                    return bin;
            }

            return 0;
        }

        private static int FindHighestBin(int inputFrequency, int sampleCount, int maxFrequency)
        {
            for (int bin = sampleCount / 2; bin > 0; bin--)
            {
                // Scans down from bin count/2 and returns the first bin whose frequency is at or
                // below the maximum.
                if (bin * inputFrequency / sampleCount <= maxFrequency)
                    return bin;
            }

            return sampleCount / 2;
        }

        private static int CalculateBinPos(int col, int first, int last, int maxWidth, ref Layer layer)
        {
            // 0 at the first bin and 1 at the bin before last.
            double percent = (col - (double)first) / ((last - 1) - first);

            // With LogarithmicFrequency set the column is linear in percent; otherwise percent
            // goes through 1 + log base 100, so 0.1 maps to half the width and 0.01 or less to
            // column 0.
            if (layer.SpectroSettings.LogarithmicFrequency)
                return (int)(percent * maxWidth);
            else
                if (percent <= 0.01) return 0;
                else
                    if (percent >= 1) return maxWidth;
                    else
                        return (int)((1 + Math.Log(percent, 100)) * maxWidth);

        }

        private static double GetYPosLog(Complex c, int maxWidth, int xPos, int lowestBin, int highestBin, ref Layer layer)
        {
            // Magnitude in decibels as 10 times log10; a zero bin gives negative infinity, which
            // the clamp below turns into DecibelsMin.
            double pow = 10 * Math.Log10(Math.Sqrt(c.X * c.X + c.Y * c.Y));
            double DecibelsMin = layer.SpectroSettings.DecibelsMin;
            double DecibelsMax = layer.SpectroSettings.DecibelsMax;

            double powerPercent;

            // Add frequency boost
            if (layer.SpectroSettings.UseFrequencyBoost)
            {
                double BasePercent;
                if (layer.SpectroSettings.LogarithmicFrequency)
                    BasePercent = Math.Log(xPos, maxWidth) / (highestBin - lowestBin);
                else
                    BasePercent = (double)xPos / ((double)highestBin - lowestBin);

                pow += BasePercent * layer.SpectroSettings.FrequencyBoost;
            }

            if (pow < DecibelsMin) pow = DecibelsMin;
            if (pow > DecibelsMax) pow = DecibelsMax;
            // Maps DecibelsMax to 0 and DecibelsMin to 1; e.g. a range of -90 to 0 with pow -45
            // gives 0.5.
            powerPercent = ((pow - DecibelsMax) / (DecibelsMin - DecibelsMax));

            // Skips 0, whose log is negative infinity; values below 0.01 come out negative.
            if (layer.SpectroSettings.LogarithmicAmplitude && powerPercent != 0)
                powerPercent = 1 + Math.Log(powerPercent, 100);

            // Scales the fraction to a height of rows; 0.5 gives 3.5.
            return powerPercent * 7;

        }
    }
}

/*
 * Captures audio from a WASAPI device chosen by name in the settings, either as loopback on an
 * output device or directly from an input device, and exposes peak levels and FFT frames for
 * effects. Start finds the device, builds a SampleAggregator and a VolumeAggregator, and
 * subscribes to capture data. Each DataAvailable callback updates the master peak, the activity
 * time and the per-channel volumes. It feeds samples to the FFT aggregator only after GetFrame has
 * asked for a frame, and FftCalculated copies each result into ResultBuffer for GetFrame to
 * return. Stop stops and then disposes the capture, logging failures instead of throwing them.
 */
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using NAudio.Dsp;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace CorsairEffectsEngine.EngineComponents
{
    public static class AudioCapture
    {
        /// <summary>
        /// Null when no device name matched or after disposal; the data handler reads its
        /// WaveFormat to walk each buffer.
        /// </summary>
        private static WasapiCapture wasapiCapture;
        /// <summary>
        /// The chosen endpoint; its meter supplies the master and per-channel peaks on every
        /// capture callback.
        /// </summary>
        private static MMDevice masterAudioDevice;

        private static SampleAggregator sampleAggregator;
        private static VolumeAggregator volumeAggregator;

        /// <summary>
        /// Usable only after Start has created the volume aggregator; before that the field is
        /// null.
        /// </summary>
        public static float[] channelVolumes
        {
            get { return volumeAggregator.GetValues(); }
        }

        /// <summary>
        /// A copy of the most recent FFT result; null until the first FftCalculated event.
        /// </summary>
        private static Complex[] ResultBuffer;
        public static int AudioSampleRate;
        /// <summary>
        /// Set by GetFrame and cleared after one capture buffer has been fed to the sample
        /// aggregator.
        /// </summary>
        private static bool CalculateFFT;
        public static double masterPeakValue;
        /// <summary>
        /// Time of the last buffer whose master peak passed the profile threshold; the static
        /// constructor seeds it with the current time.
        /// </summary>
        public static DateTime LastAudioFrameTime;

        static AudioCapture()
        {
            LastAudioFrameTime = DateTime.Now;
        }

        public static void Start()
        {
            NAudio_Initialize(); //initalize wasapi capture
        }

        /// <summary>
        /// Stopping and disposing are caught separately, so a failure while stopping still lets
        /// disposal run.
        /// </summary>
        public static void Stop()
        {
            Log.NewMessage(Log.Level.DEBUG, "Stopping audio capture.");
            try
            {
                NAudio_StopCapture();
            }

            catch (Exception e)
            {
                Log.NewMessage(Log.Level.ERROR, "Error stopping audio capture: " + e.Message + ".");
            }

            Log.NewMessage(Log.Level.DEBUG, "Disposing audio capture.");
            try
            {
                NAudio_Dispose();
            }

            catch (Exception e)
            {
                Log.NewMessage(Log.Level.ERROR, "Error disposing audio capture: " + e.Message + ".");
            }
            Log.NewMessage(Log.Level.INFO, "Stopped audio capture.");
        }

        /// <summary>
        /// Requests FFT input for the next capture buffer but returns the last finished result, so
        /// the frame lags the request.
        /// </summary>
        public static Complex[] GetFrame() //returns a Complex[] representing a fast fourier transform
        {
            CalculateFFT = true;
            return ResultBuffer;
        }

        private static void FftCalculated(object sender, FftEventArgs e)
        {
            // A new array is made each time, so frames already handed out by GetFrame are not
            // overwritten.
            ResultBuffer = new Complex[e.Result.Length];
            e.Result.CopyTo(ResultBuffer, 0);
        }

        private static bool NAudio_Initialize()
        {
            Log.NewMessage(Log.Level.SYSTEM, "Initializing NAudio.");
            var enumerator = new MMDeviceEnumerator();

            // Cleared first so the null check after the search can tell that no name matched.
            wasapiCapture = null;

            //find list of all active capture devices
            List<MMDevice> listAudioInputDevices = new List<MMDevice>(enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active).ToArray());
            List<MMDevice> listAudioOutputDevices = new List<MMDevice>(enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active).ToArray());

            foreach (MMDevice device in listAudioInputDevices)
            {
                Log.NewMessage(Log.Level.SYSTEM, "Audio Input Device: " + device.FriendlyName + ".");
            }

            foreach (MMDevice device in listAudioOutputDevices)
            {
                Log.NewMessage(Log.Level.SYSTEM, "Audio Output Device: " + device.FriendlyName + ".");
            }

            //find audio output devices or input devices, depending on settings
            List<MMDevice> listAudioDevices;
            // The input flag picks which list is searched, while the matching below tests the
            // output flag first.
            if (CEE.Options.Settings.AudioFromInput)
            {
                listAudioDevices = listAudioInputDevices;
            }
            else
            {
                listAudioDevices = listAudioOutputDevices;
            }

            Log.NewMessage(Log.Level.SYSTEM, "Finding audio devices that match current settings:");
            //find corresponding device
            if (CEE.Options.Settings.AudioFromOutput)
            {
                Log.NewMessage(Log.Level.SYSTEM, "Looking for Output Device: " + CEE.Options.Settings.AudioOutputDevice + ".");
                // Matches on exact FriendlyName and stops at the first hit; loopback capture
                // records what the device plays.
                foreach (MMDevice device in listAudioDevices)
                {
                    if (device.FriendlyName == CEE.Options.Settings.AudioOutputDevice)
                    {
                        Log.NewMessage(Log.Level.SYSTEM, "Found output device: " + device.FriendlyName + ".");
                        wasapiCapture = new WasapiLoopbackCapture(device);
                        masterAudioDevice = device;
                        break;
                    }
                }
            }

            else if (CEE.Options.Settings.AudioFromInput)
            {
                Log.NewMessage(Log.Level.SYSTEM, "Looking for Input Device [" + CEE.Options.Settings.AudioInputDevice + "].");
                foreach (MMDevice device in listAudioDevices)
                {
                    if (device.FriendlyName == CEE.Options.Settings.AudioInputDevice)
                    {
                        Log.NewMessage(Log.Level.SYSTEM, "Found input device: " + device.FriendlyName + ".");
                        wasapiCapture = new WasapiCapture(device);
                        masterAudioDevice = device;
                        break;
                    }
                }
            }

            // When nothing matched, no aggregators are built, recording is never started and false
            // is returned.
            if (wasapiCapture == null)
            {
                Log.NewMessage(Log.Level.ERROR, "Could not find an audio device that matches existing settings.");
                return false;
            }

            AudioSampleRate = wasapiCapture.WaveFormat.SampleRate;
            Log.NewMessage(Log.Level.SYSTEM, "Audio Channels: " + wasapiCapture.WaveFormat.Channels + ".");
            Log.NewMessage(Log.Level.SYSTEM, "Sample Rate: " + AudioSampleRate + " Hz.");
            Log.NewMessage(Log.Level.SYSTEM, $"Creating Sample Aggregator with FFT Size {CEE.Options.Settings.FftSize}.");
            sampleAggregator = new SampleAggregator(CEE.Options.Settings.FftSize);
            sampleAggregator.FftCalculated += new EventHandler<FftEventArgs>(FftCalculated);
            Log.NewMessage(Log.Level.SYSTEM, "Creating Volume Aggregator.");
            volumeAggregator = new VolumeAggregator();
            // Subscribed before StartRecording so the first captured buffer is already handled.
            wasapiCapture.DataAvailable += NAudio_DataAvailable;
            Log.NewMessage(Log.Level.SYSTEM, "Starting audio capturing.");
            wasapiCapture.StartRecording(); //start recording
            Log.NewMessage(Log.Level.INFO, "Audio capture started.");
            return true;
        }

        private static void NAudio_DataAvailable(object sender, WaveInEventArgs e)
        {
            //check if we have a recent, meaningful audio event.
            masterPeakValue = masterAudioDevice.AudioMeterInformation.MasterPeakValue;

            // VolumeThreshold is a percentage: a threshold of 5 needs a master peak above 0.05 to
            // refresh the activity time.
            if (masterPeakValue > CEE.Options.Profiles.VolumeThreshold / 100d)
            {
                LastAudioFrameTime = DateTime.Now;
            }

            AudioMeterInformationChannels channels = masterAudioDevice.AudioMeterInformation.PeakValues;
            // A mono device has one channel, which then stands for both sides.
            volumeAggregator.Add(channels[0], channels[channels.Count > 1 ? 1 : 0]);

            // Volumes update on every buffer, but samples reach the FFT aggregator only while a
            // frame is requested.
            if (!CalculateFFT) return;

            byte[] buffer = e.Buffer;
            int bytesRecorded = e.BytesRecorded;
            // Steps one frame at a time and reads two 32-bit floats per frame. Example: for stereo
            // float BlockAlign is 8, with left at index and right at index + 4; a mono frame's one
            // sample is read for both.
            int bufferIncrement = wasapiCapture.WaveFormat.BlockAlign;
            // Byte offset of the second sample in a frame: 4 for multi-channel formats, 0 for mono
            // so the same sample is read twice.
            int secondChannel = wasapiCapture.WaveFormat.Channels > 1 ? 4 : 0;

            // Example: 3840 bytes of stereo float (BlockAlign 8) gives 480 iterations, each adding
            // one left and right pair.
            for (int index = 0; index < bytesRecorded; index += bufferIncrement)
            {
                float sample32 = BitConverter.ToSingle(buffer, index);
                float sample32_2 = BitConverter.ToSingle(buffer, index + secondChannel);
                sampleAggregator.Add(sample32, sample32_2);
            }

            // Cleared after one buffer, so each GetFrame call feeds exactly one buffer of samples.
            CalculateFFT = false;
        }

        /// <summary>
        /// Returns false instead of throwing if StopRecording fails, including when no capture was
        /// created.
        /// </summary>
        private static bool NAudio_StopCapture()
        {
            Log.NewMessage(Log.Level.INFO, "Stopping audio capture...");

            try
            {
                wasapiCapture.StopRecording();
            }

            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Detaches the data handler before disposing and clears the field so a second call skips
        /// it; returns false if the sample aggregator was never created.
        /// </summary>
        private static bool NAudio_Dispose()
        {
            if (wasapiCapture != null)
            {
                wasapiCapture.DataAvailable -= NAudio_DataAvailable;
                wasapiCapture.Dispose();
                wasapiCapture = null;
            }

            try
            {
                // Removing a newly built delegate works because delegates to the same static
                // method compare equal.
                sampleAggregator.FftCalculated -= new EventHandler<FftEventArgs>(FftCalculated);
            }

            catch
            {
                return false;
            }
            Log.NewMessage(Log.Level.INFO, "Destroyed audio capture.");
            return true;
        }

        /// <summary>
        /// Detaches the handler from the old aggregator first so it no longer writes into
        /// ResultBuffer.
        /// </summary>
        private static void NAudio_ChangeSampleRate(int sampleRate)
        {
            try
            {
                sampleAggregator.FftCalculated -= new EventHandler<FftEventArgs>(FftCalculated);
            }
            catch
            {
                // dont do anything because it probably wasnt initialized
            }
            sampleAggregator = new SampleAggregator(sampleRate);
            sampleAggregator.FftCalculated += new EventHandler<FftEventArgs>(FftCalculated);
        }
    }
}

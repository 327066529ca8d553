/*
 * Renders lighting frames for a keyboard, mouse and mousepad and sends them to the devices. The
 * Engine constructor does not return until a stop request is handled. It runs a state machine on
 * the string EngineState.State, which other code sets to Request* values, and while Running it
 * builds one frame per pass from Layers.Collection. Each layer holds PeripheralLightsClass
 * buffers, in which a per-light mask scales the alpha of a canvas color. The layers are blended
 * into one, and its colors are published to static key arrays. A separate output task sends those
 * arrays at OutputFps, a profile-switcher task swaps profiles based on idle time and audio, and a
 * timer reports both frame counts each second.
 */
using CorsairEffectsEngine.ColorEffects;
using CorsairEffectsEngine.Input;
using CorsairEffectsEngine.Input.EventArgs;
using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.MaskEffects;
using CorsairEffectsEngine.Support_Classes;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Threading;
using System.Windows;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Fixed-length light buffer: Mask holds a brightness byte per light, Canvas holds colors, and
    /// Colorize combines them into Rendered, which GetLight returns.
    /// </summary>
    public class PeripheralLightsClass
    {
        private byte[] Mask;
        public Color[] Canvas;
        private Color[] Rendered;
        private int Lights;

        #region Constructor
        /// <summary>
        /// All three arrays get the same length, so each bounds check against Lights covers every
        /// array. Default Color entries have all channels at 0.
        /// </summary>
        public PeripheralLightsClass(int lights)
        {
            Lights = lights;
            Mask = new byte[Lights];
            Canvas = new Color[Lights];
            Rendered = new Color[Lights];
        }
        #endregion Constructor

        /// <summary>
        /// Writes straight into Rendered, bypassing Mask and Canvas, so the next Colorize
        /// overwrites it. CombineLayers uses it to fill the merged layer. An out-of-range k returns
        /// false and changes nothing.
        /// </summary>
        public bool SetLight(int k, Color color)
        {
            if ((k < 0) || (k >= Lights))
                return false;
            Rendered[k] = color;
            return true;
        }

        /// <summary>
        /// Sets only the brightness byte: after Colorize, 0 hides the light and 255 keeps the
        /// canvas alpha.
        /// </summary>
        public bool AddLight(int k, byte lum)
        {
            if ((k < 0) || (k >= Lights))
                return false;
            Mask[k] = lum;
            return true;
        }

        public bool AddAll(byte lum)
        {
            for (int i = 0; i < Lights; i++)
                Mask[i] = lum;
            return true;
        }

        public bool ColorLight(int k, Color color)
        {
            if ((k < 0) || (k >= Lights))
                return false;
            Canvas[k] = color;
            return true;
        }

        public bool ColorAll(Color color)
        {
            for (int i = 0; i < Lights; i++)
                Canvas[i] = color;
            return true;
        }

        /// <summary>
        /// Splits an ARGB color: its alpha becomes the mask value and Canvas gets the same color
        /// made opaque, so Colorize restores the original alpha. For example, (128, 255, 0, 0)
        /// gives Mask 128, Canvas (255, 255, 0, 0) and a rendered alpha of about 128.
        /// </summary>
        public bool SetBoth(int k, Color color)
        {
            if ((k < 0) || (k >= Lights))
                return false;
            Mask[k] = color.A;
            Canvas[k] = Color.FromArgb(255, color.R, color.G, color.B);
            return true;
        }

        /// <summary>
        /// Unlike the setters, this has no bounds check: an index outside 0..Lights-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Color GetLight(int k)
        {
            return Rendered[k];
        }

        /// <summary>
        /// Scales each canvas alpha by Mask/255 and keeps RGB unchanged. Mask 0 gives alpha 0, Mask
        /// 255 keeps the canvas alpha, and Mask 51 with alpha 255 gives about 51. The byte cast
        /// truncates.
        /// </summary>
        public void Colorize()
        {
            double part;
            for (int i = 0; i < Lights; i++)
            {
                part = ((double)Mask[i] / 255);
                Rendered[i] = Color.FromArgb((byte)(part * Canvas[i].A), Canvas[i].R, Canvas[i].G, Canvas[i].B);
            }
        }

        /// <summary>
        /// Treats the lights as a bar of Lights equal segments and fill (0..1) as its level.
        /// Segments wholly below the level get 255, segments above it get 0, and the segment
        /// containing it gets the fractional part. With 15 lights and fill 0.5, lights 0-6 are
        /// full, light 7 gets (7.5 - 7) x 255 = 127, and the rest get 0. At fill 1 the last segment
        /// takes the partial branch, which yields 255.
        /// </summary>
        public void Mousepad_FillBarLeft(float fill)
        {
            float part = 1.0f / Lights;
            for (int i = 1; i <= Lights; i++)
                if (fill > i * part)
                    Mask[i - 1] = 255;
                else
                       if ((fill < (i - 1) * part) & (fill != 1))
                    Mask[i - 1] = 0;
                else Mask[i - 1] = (byte)((fill * Lights - (i - 1)) * 255);
        }

        /// <summary>
        /// Uses the same thresholds as Mousepad_FillBarLeft. The zero and partial branches index
        /// from Lights - i, so the level grows from the end of the strip.
        /// </summary>
        public void Mousepad_FillBarRight(float fill)
        {
            float part = 1.0f / Lights;
            for (int i = 1; i <= Lights; i++)
                if (fill > i * part)
                    Mask[15 - i] = 255;
                else
                       if ((fill < (i - 1) * part) & (fill != 1))
                    Mask[Lights - i] = 0;
                else Mask[Lights - i] = (byte)((fill * Lights - (i - 1)) * 255);
        }

        /// <summary>
        /// Draws two meters out from the center light. volumes[0] fills toward the high indices and
        /// volumes[1] toward index 0, each over half + 1 segments, with the first segment belonging
        /// to the center. volumes needs at least two entries.
        /// </summary>
        public bool Mousepad_FillBothBars(float[] volumes)
        {
            float left, right, aux;
            left = volumes[0];
            right = volumes[1];
            aux = Math.Max(left, right);
            // With 15 lights: half 7, minus 6, plus 8, part 1/8. The loop writes the left level
            // into Mask[8..14] and the right level into Mask[6..0], leaving Mask[7] for the
            // center.
            int half = Lights / 2, minus = half - 1, plus = 1 + half;
            float part = 1.0f / plus;
            // Starts at 2 because segment 1 is the center light. Segment i spans ((i-1)/plus,
            // i/plus]. For example, left 0.5 with plus 8 fills i = 2..4 (at i = 4 the partial
            // formula gives (4 - 3) x 255 = 255), and i = 5..8 get 0.
            for (int i = 2; i <= plus; i++)
            {
                if (left > i * part)
                    Mask[minus + i] = 255;
                else if (left <= (i - 1) * part)
                    Mask[minus + i] = 0;
                else Mask[minus + i] = (byte)((left * plus - (i - 1)) * 255);

                if (right > i * part)
                    Mask[plus - i] = 255;
                else if (right <= (i - 1) * part)
                    Mask[plus - i] = 0;
                else Mask[plus - i] = (byte)((right * plus - (i - 1)) * 255);
            }
            // The center follows the louder channel: it is full once either level reaches the
            // first segment, and scaled otherwise. For example, aux 0.0625 with plus 8 gives 0.5 x
            // 255 = 127.
            if (aux >= part) Mask[half] = 255;
            else if (aux < part) Mask[half] = (byte)(aux * plus * 255);
            return true;
        }
    }

    /// <summary>
    /// Threads share statics: GenerateFrame writes the Rendered*Keys arrays on the constructing
    /// thread, and SendFrameToDevices_Loop reads them on its own task. framesRendered and
    /// framesSent are incremented by those two loops and zeroed by the timer callback.
    /// </summary>
    public class Engine
    {
        #region Constructor
        /// <summary>
        /// The constructor is the render thread: it starts the profile switcher and then loops
        /// until RequestStop is handled, so the calling thread is occupied for the engine's
        /// lifetime. Other code steers it only by writing EngineState.State, which is read at the
        /// top of each pass.
        /// </summary>
        public Engine()
        {
            StartProfileSwitcher();

            while (true)
            {
                // Used for limiting the FPS.
                DateTime sw = DateTime.Now;

                // The EngineState machine:
                switch (EngineState.State)
                {
                    case "Running":  // Start the frame render loop.
                        // GenerateFrame and CombineLayers read the keyboard's size and map, so a
                        // missing keyboard or layout parks the engine in NoDevices. That state
                        // only sleeps, so other code must set a new state to leave it.
                        if (SelectedDevices.Keyboard == null || SelectedDevices.KeyboardLayout == "None")
                            EngineState.State = "NoDevices";
                        else
                            GenerateFrame();
                        break;
                    case "RequestStart":  // Used to start the Engine from the settings.
                        // Start runs synchronously on this thread. Other threads see
                        // WaitingForStart while devices, tasks and the profile load are set up.
                        EngineState.State = "WaitingForStart";
                        Start();
                        EngineState.State = "Running";
                        break;
                    case "RequestPause":  // Used for stopping all output to the device and render layers.
                        EngineState.State = "Paused";
                        Log.NewMessage(LogType.Normal, "logEnginePausing");
                        break;
                    case "RequestUnpause":  // Used for starting all output to the device and render layers.
                        EngineState.State = "Running";
                        Log.NewMessage(LogType.Normal, "logEngineUnpausing");
                        break;
                    case "RequestStop":  // Used to shut down the Engine from the settings or the quit button.
                        // The flags for the input loop and profile switcher are set first, then
                        // output is told to stop, and then Stop restores default lighting.
                        // StopProfileSwitcher and StopOutput are async void, so they return at
                        // their await and do not wait for the tasks to end. The return leaves the
                        // constructor and ends the render loop.
                        EngineState.State = "WaitingForStop";
                        ExitInputLoop = true;
                        StopProfileSwitcher();
                        StopOutput();
                        Stop();
                        EngineState.State = "Stopped";
                        return;
                    case "ScanForDevices":  // Used for rescanning for available devices.
                        EngineState.State = "ScanningForDevices";
                        // The scan runs on this thread, so no frame is rendered until it finishes.
                        deviceHandler.FindAllDevices();
                        EngineState.State = "Running";
                        break;
                    case "RequestChangeAudioDevice":  // Used for changing the audio device in the options.
                        EngineState.State = "ChangeAudioDeviceInProgress";
                        // RestartAudioCapture is async void: it returns at its first await that
                        // does not complete at once, so Running may be set before the new capture
                        // task has started.
                        RestartAudioCapture();
                        EngineState.State = "Running";
                        break;
                    case "RequestChangeCorsairDevice":  // Used when changing the Corsair active device in the options.
                        // The name is read before GetSelectedDevices so that any model change
                        // triggers the rebuild below, including a change from or to no keyboard (a
                        // null name).
                        string keyboardModel = SelectedDevices.Keyboard?.Name;
                        deviceHandler.GetSelectedDevices();
                        // The layers are sized for one keyboard, so another model gets them rebuilt
                        // here, between frames, on the UI thread as in "RequestChangeProfile";
                        // without a keyboard there are no layers.
                        if (SelectedDevices.Keyboard?.Name != keyboardModel)
                        {
                            // Invoke blocks until the UI thread has run the delegate, so
                            // Layers.Collection is replaced before the next frame reads it.
                            App.Current.Dispatcher.Invoke(() =>
                            {
                                var rebuilt = new ObservableCollection<Layer>();
                                if (SelectedDevices.Keyboard != null)
                                    foreach (Layer oldLayer in Layers.Collection)
                                        rebuilt.Add(Layers.CopyLayer(oldLayer));
                                Layers.Collection = rebuilt;
                            });
                            UpdateDataContext.Update();
                        }
                        if (SelectedDevices.Keyboard != null)
                            deviceHandler.InitializeKeyboard(ref SelectedDevices.Keyboard);
                        if (SelectedDevices.Mousepad != null)
                            deviceOutput.InitializeMousepad(SelectedDevices.Mousepad.Pointer);
                        EngineState.State = "Running";
                        break;
                    case "RequestChangeProfile":  // Used to request a profile change.
                        EngineState.State = "ChangingProfile";
                        // Invoke blocks while the profile loads on the UI thread. This case does
                        // not set the state back to Running itself, so the engine sleeps in
                        // ChangingProfile until other code changes it.
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            Profiles.Load(Profiles.ProfilesDirectory, EngineState.ProfileToLoad, null, true);
                        });
                        break;
                    case "RequestInitializeSdk":  // Used when starting SDK mode.
                        EngineState.State = "InitializingSdk";
                        // sdkReady gates SDK output in SendFrameToDevices_Loop. While it is false
                        // and UseSdk is on, no keyboard frames are sent.
                        EngineState.sdkReady = sdkOutput.InitializeSdk();
                        EngineState.State = "Running";
                        break;
                    case "NoDevices":  // This is the state the Engine is in when there are no devices found.
                        Thread.Sleep(1000);
                        break;
                    case "Initialized":
                    case "WaitingForStart":
                    case "WaitingForStop":
                    case "ScanningForDevices":
                    case "Paused":
                    case "ChangeAudioDeviceInProgress":
                    case "ChangingProfile":
                        // Slow down the thread in these cases since nothing should run anyway.
                        Thread.Sleep(250);
                        break;
                    case "RequestRestart":  // This state is not in used anymore.
                        break;
                    // Any other string is logged on every pass, about once per second because of
                    // the sleep, and the loop keeps polling.
                    default:
                        Log.NewMessage(LogType.Error, "Unknown Engine State: " + EngineState.State + ".");
                        Thread.Sleep(1000);
                        break;
                }

                // Increment our frames rendered count for the FPS counter.
                framesRendered++;

                // Limit frames per second by calculating the time the frame took to render 
                // and subtracting it to fill the rest of the time.
                TimeSpan helperVariable = (DateTime.Now - sw);
                // Frame budget: RenderFps 50 gives 20 ms, so a pass that took 6 ms sleeps the
                // remaining 14 ms, and a pass over budget does not sleep. The count above also
                // includes sleeping states, so the render figure counts loop passes.
                double millisecondsToWait = ((1000.0 / CEE.Options.Settings.RenderFps) - helperVariable.TotalMilliseconds);
                if (millisecondsToWait < 0)
                    millisecondsToWait = 0;
                if (millisecondsToWait != 0)
                    Thread.Sleep((int)millisecondsToWait);
            }
        }
        #endregion Constructor

        /// <summary>
        /// Win32 call that fills dwTime with the tick count, in milliseconds, of the last keyboard
        /// or mouse input in the session.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        /// <summary>
        /// The layout must match the native struct: two 32-bit fields with cbSize first, and cbSize
        /// must hold the struct size before the call.
        /// </summary>
        private struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)] public UInt32 cbSize;
            [MarshalAs(UnmanagedType.U4)] public UInt32 dwTime;
            public static readonly int SizeOf = Marshal.SizeOf(typeof(LASTINPUTINFO));
        }
        /// <summary>
        /// Returns whole seconds since the last user input, or 0 if the call fails. Both values are
        /// millisecond tick counts, and unsigned subtraction still gives the right difference after
        /// the 32-bit counter wraps. For example, now 125300 and last input 120000 gives 5300 ms,
        /// returned as 5.
        /// </summary>
        private static uint GetLastInputTime()
        {
            uint idleTime = 0;
            LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
            lastInputInfo.cbSize = (uint)Marshal.SizeOf(lastInputInfo);
            lastInputInfo.dwTime = 0;

            uint envTicks = (uint)Environment.TickCount;

            if (GetLastInputInfo(ref lastInputInfo))
            {
                uint lastInputTick = lastInputInfo.dwTime;
                idleTime = envTicks - lastInputTick;
            }

            // idleTime is unsigned, so this only catches 0.
            if (idleTime <= 0)
                return 0;
            else
                return idleTime / 1000;
        }

        private static AutoResetEvent autoEvent = new AutoResetEvent(false);
        private static TimerCallback tcb = new TimerCallback(framesRenderedTimer_Tick);
        private static int framesRendered = 0;
        private static int framesSent = 0;
        private DeviceHandler deviceHandler = new DeviceHandler();
        private DeviceOutput deviceOutput = new DeviceOutput();
        private SdkOutput sdkOutput = new SdkOutput();
        /// <summary>
        /// The timer fires first after 1 s and then every 1 s, so the counts reset in
        /// framesRenderedTimer_Tick are per-second rates. autoEvent is passed as the state
        /// argument, which the callback does not read.
        /// </summary>
        private System.Threading.Timer framesRenderedTimer = new System.Threading.Timer(tcb, autoEvent, 1000, 1000);
        private static KeyData[] RenderedKeyboardKeys;
        private static KeyData[] RenderedMouseKeys;
        private static KeyData[] RenderedMousepadKeys;
        private System.Threading.Tasks.Task audioCaptureTask;
        private System.Threading.Tasks.Task deviceOutputTask;
        private static System.Threading.Tasks.Task profileSwitcherTask;
        /// <summary>
        /// Set by StopOutput and checked by SendFrameToDevices_Loop between frames.
        /// </summary>
        private bool deviceOutputTaskStopRequested = false;
        /// <summary>
        /// Checked by CheckAutoProfileSettings_Loop every 250 ms. Being static, it is shared by all
        /// Engine instances.
        /// </summary>
        private static bool runProfileSwitcherTask = false;
        public static bool ExitInputLoop = false;

        /// <summary>
        /// Devices are found and selected before the keyboard and mousepad are initialized. The
        /// output task starts before any frame exists and sends nothing until GenerateFrame
        /// publishes RenderedKeyboardKeys.
        /// </summary>
        private void Start()
        {
            Log.NewMessage(LogType.Information, "Started engine.");
            Log.NewMessage(LogType.Normal, "Engine starting...");

            #region Initialize Devices
            // Initialize devices.
            Log.NewMessage(LogType.Normal, "Setting up Device Handler.");
            deviceHandler.FindAllDevices();
            deviceHandler.GetSelectedDevices();
            deviceHandler.InitializeKeyboard(ref SelectedDevices.Keyboard);
            if (SelectedDevices.Mousepad != null)
                deviceOutput.InitializeMousepad(SelectedDevices.Mousepad.Pointer);
            #endregion Initialize Devices

            // Start capturing audio.
            StartAudioCapture();

            // Start effect output to devices.
            StartOutput();

            // Initialize the SDK
            EngineState.sdkReady = sdkOutput.InitializeSdk();
            if (!EngineState.sdkReady)
                Log.NewMessage(LogType.Warning, "The SDK could not be initialized. SDK Mode will not function.");

            #region Listen for keyboard events and pass them to the Engine.
            // Listen for keyboard events and pass them to the Reactive Key effect.
            Log.NewMessage(LogType.Normal, "Registering input listener handler.");
            // The handler runs for every input event. Only presses reach Reactive, after the LedId
            // is matched to HardwareLedId by name, so the int passed is that enum's value for the
            // matching name.
            CorsairEffectsEngine.Input.InputDeviceExtensions.RegisterOnInput((sender, eventArgs) =>
            {
                // We are only interested in key downs. Not key ups.
                if (eventArgs.Action == InputAction.Pressed)
                {
                    // Find the enum that matches what the Corsair Input manager gave us and register it with the engine.
                    HardwareLedId singleMatchingEnumValue;
                    if (Enum.TryParse(eventArgs.LedId.ToString(), out singleMatchingEnumValue))
                        Reactive.NewKeyInput((int)singleMatchingEnumValue);
                    else // If the key could not be mapped, then add it to the log for future reference for those having issues with certain keys.
                        Log.NewMessage(LogType.Error, $"Missing Input Map: {eventArgs.LedId}");
                }
            });
            #endregion Listen for keyboard events and pass them to the Reactive Key effect.

            // Restore the last used profile upon Engine startup.
            Log.NewMessage(LogType.Normal, "Loading the last used profile.");
            // Invoke blocks this thread until the UI thread has loaded the profile. The last
            // argument is false here, while the RequestChangeProfile path passes true.
            App.Current.Dispatcher.Invoke(() =>
            {
                Profiles.Load(Profiles.ProfilesDirectory, CEE.Options.Settings.LastUsedProfile, null, false);
            });

            Log.NewMessage(LogType.Normal, "Started engine.");
        }
        /// <summary>
        /// Audio capture stops first. Default lighting is restored only when RestoreLightingOnExit
        /// is set, after a 50 ms pause, and only for devices that are selected.
        /// </summary>
        private void Stop()
        {
            AudioCapture.Stop();
            Log.NewMessage(LogType.Normal, "Engine stopping...");

            #region Restore default device lighting.
            if (CEE.Options.Settings.RestoreLightingOnExit)
            {
                Thread.Sleep(50);
                Log.NewMessage(LogType.Normal, "Restoring default device lighting.");
                if (SelectedDevices.Keyboard != null)
                    deviceOutput.RestoreKeyboard(SelectedDevices.Keyboard.Pointer);
                if (SelectedDevices.Mouse != null)
                    deviceOutput.RestoreMouse(SelectedDevices.Mouse.Pointer);
                if (SelectedDevices.Mousepad != null)
                    deviceOutput.RestoreMousepad(SelectedDevices.Mousepad.Pointer);
            }
            #endregion Restore default device lighting.

            Log.NewMessage(LogType.Normal, "Engine stopped.");
        }

        private void StartProfileSwitcher()
        {
            Log.NewMessage(LogType.Information, "Starting profile switcher.");
            runProfileSwitcherTask = true;
            profileSwitcherTask = new Task(CheckAutoProfileSettings_Loop);
            profileSwitcherTask.Start();
        }
        /// <summary>
        /// Returns to the caller once the flag is cleared and the await yields. The loop exits at
        /// its next check, after its current 250 ms sleep.
        /// </summary>
        private async void StopProfileSwitcher()
        {
            runProfileSwitcherTask = false;
            await profileSwitcherTask;
        }
        /// <summary>
        /// Every 250 ms, and only while the profile has no unsaved changes, decides which profile
        /// should be active. When the window is not minimized, the user's own profile is wanted.
        /// When minimized, idle time outranks sustained audio, which outranks silence, and a
        /// special state returns to the user profile once its condition lapses or is disabled.
        /// </summary>
        private void CheckAutoProfileSettings_Loop()
        {
            // Counts consecutive polls that saw audio within the last 500 ms, and any poll without
            // recent audio resets it to 0. Audio.Time is compared with this count, so a value of
            // 20 means about 5 s of continuous audio.
            int al_reps = 0;
            while (runProfileSwitcherTask)
            {
                if (!Profiles.UnsavedChanges)
                {
                    // Only check for profile changes if there are no unsaved changes in the profile.
                    bool swap = false;
                    string profile_to_swap = "";
                    string profile_type_to_swap = "";

                    if (Profiles.ProfileSwapSettings.WindowState == WindowState.Minimized)
                    {
                        uint idle = GetLastInputTime();
                        TimeSpan audio = DateTime.Now - AudioCapture.LastAudioFrameTime;
                        if (audio.TotalMilliseconds < 500)
                        {
                            al_reps++;
                        }
                        else
                        {
                            al_reps = 0;
                        }

                        // check for profiles individually (automatically prioritized)
                        if ((CEE.Options.Profiles.Idle.Enabled) && (idle >= CEE.Options.Profiles.Idle.Time) && (Profiles.ProfileSwapSettings.CurrentState != "Idle"))
                        {
                            // The option holds a bare profile name, so the ".cee" extension is
                            // added here. The return path uses UserProfile as stored.
                            profile_to_swap = CEE.Options.Profiles.Idle.Profile + ".cee";
                            profile_type_to_swap = "Idle";
                            swap = true;
                        }
                        else if ((CEE.Options.Profiles.Audio.Enabled) && (al_reps >= CEE.Options.Profiles.Audio.Time) && (Profiles.ProfileSwapSettings.CurrentState == "Normal"))
                        {
                            profile_to_swap = CEE.Options.Profiles.Audio.Profile + ".cee";
                            profile_type_to_swap = "Audio";
                            swap = true;
                        }
                        else if ((CEE.Options.Profiles.Silence.Enabled) && (audio.TotalSeconds >= CEE.Options.Profiles.Silence.Time) && (Profiles.ProfileSwapSettings.CurrentState == "Normal"))
                        {
                            profile_to_swap = CEE.Options.Profiles.Silence.Profile + ".cee";
                            profile_type_to_swap = "Silence";
                            swap = true;
                        }
                        else if (Profiles.ProfileSwapSettings.CurrentState != "Normal")
                        {
                            switch (Profiles.ProfileSwapSettings.CurrentState)
                            {
                                case "Idle":
                                    if ((idle < CEE.Options.Profiles.Idle.Time) || (!CEE.Options.Profiles.Idle.Enabled)) swap = true;
                                    break;
                                case "Audio":
                                    if ((al_reps < CEE.Options.Profiles.Audio.Time) || (!CEE.Options.Profiles.Audio.Enabled)) swap = true;
                                    break;
                                case "Silence":
                                    if ((audio.TotalSeconds < CEE.Options.Profiles.Silence.Time) || (!CEE.Options.Profiles.Silence.Enabled)) swap = true;
                                    break;
                            }
                            if (swap)
                            {
                                profile_to_swap = Profiles.ProfileSwapSettings.UserProfile;
                                profile_type_to_swap = "Normal";
                            }
                        }
                    }
                    else
                    {
                        swap = true;
                        profile_to_swap = Profiles.ProfileSwapSettings.UserProfile;
                        profile_type_to_swap = "Normal";
                    }

                    // A request is raised only on an actual state change, which avoids reloading
                    // the same profile every 250 ms, and only while the engine runs, so a pending
                    // request or a pause is not overwritten. The name is set before the request.
                    if ((swap) && (profile_type_to_swap != Profiles.ProfileSwapSettings.CurrentState) && (EngineState.State == "Running"))
                    {
                        EngineState.ProfileToLoad = profile_to_swap;
                        EngineState.State = "RequestChangeProfile";
                        Profiles.ProfileSwapSettings.CurrentState = profile_type_to_swap;
                    }
                }
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// With no layers it returns false and publishes nothing, so the output loop keeps sending
        /// the previous arrays. The Running check has already ensured a keyboard, whose size
        /// CombineLayers needs.
        /// </summary>
        private bool GenerateFrame()
        {
            if (Layers.Collection.Count == 0)
                return false;

            Layer layer = null;

            #region Render individual layers in the layer collection
            // Each layer's mask and color effects render in place, and then Colorize applies every
            // device's mask, producing the colors that CombineLayers reads.
            for (int i = 0; i < Layers.Collection.Count; i++)
            {
                // Render each effect pipeline for the layer selected:
                layer = Layers.Collection[i];

                CorsairEffectsEngine.MaskEffects.Effect.Render(ref layer);
                CorsairEffectsEngine.ColorEffects.Effect.Render(ref layer);

                // Apply each layer's mask to its colors:
                layer.Keyboard.Colorize();
                layer.Mouse.Colorize();
                layer.Mousepad.Colorize();
            }
            #endregion Render individual layers in the layer collection
            #region Merge layers into one.
            Layer renderedLayer = CombineLayers(ref Layers.Collection);
            #endregion Merge layers into one.
            #region Send frame to output array for each device type.
            #region Render frame into key array for keyboard.
            int target;
            if (SelectedDevices.Keyboard != null && SelectedDevices.Keyboard.Pointer != null)
            {
                // Indexed by the device's LED number. Entries that no matrix cell reaches keep a
                // fresh KeyData.
                KeyData[] iCUEKeyArray = new KeyData[CEE.ByteArraySize];
                for (int i = 0; i < CEE.ByteArraySize; i++)
                    iCUEKeyArray[i] = new KeyData();

                for (int x = 0; x < renderedLayer.Keyboard.Width; x++)
                {
                    for (int y = 0; y < renderedLayer.Keyboard.Height; y++)
                    {
                        // LedMatrix maps a grid cell to an LED index. Negative or too-large values
                        // mark cells without a key and are skipped.
                        target = SelectedDevices.Keyboard.Map.LedMatrix[y, x];
                        if (target >= 0 && target < CEE.ByteArraySize)
                        {
                            Color color = Color.FromArgb(renderedLayer.Keyboard.GetPixel(x, y).A, renderedLayer.Keyboard.GetPixel(x, y).R, renderedLayer.Keyboard.GetPixel(x, y).G, renderedLayer.Keyboard.GetPixel(x, y).B);
                            iCUEKeyArray[target].KeyColor = color;
                        }
                    }
                }

                // Each frame publishes a newly built array; the output task passes whatever array
                // the field holds to the device call.
                RenderedKeyboardKeys = iCUEKeyArray;

                Array.Copy(iCUEKeyArray, RenderedKeyboardKeys, iCUEKeyArray.Length);
            }
            #endregion Render frame into key array for keyboard.
            #region Render frame into key array for mouse.
            if (SelectedDevices.Mouse != null && SelectedDevices.Mouse.Pointer != null)
            {
                // The mouse always uses 5 lights and the mousepad 15, matching the fixed counts in
                // CombineLayers.
                KeyData[] rgbKeyArray = new KeyData[5];
                for (int i = 0; i < 5; i++)
                {
                    rgbKeyArray[i] = new KeyData();
                    rgbKeyArray[i].KeyColor = renderedLayer.Mouse.GetLight(i);
                }
                RenderedMouseKeys = rgbKeyArray;

                Array.Copy(rgbKeyArray, RenderedMouseKeys, rgbKeyArray.Length);
            }
            #endregion Render frame into key array for mouse.
            #region Render frame into key array for mousepad.
            if (SelectedDevices.Mousepad != null && SelectedDevices.Mousepad.Pointer != null)
            {
                KeyData[] mpKeyArray = new KeyData[15];
                for (int i = 0; i < 15; i++)
                {
                    mpKeyArray[i] = new KeyData();
                    mpKeyArray[i].KeyColor = renderedLayer.Mousepad.GetLight(i);
                }
                RenderedMousepadKeys = mpKeyArray;

                Array.Copy(mpKeyArray, RenderedMousepadKeys, mpKeyArray.Length);
            }
            #endregion Render frame into key array for mousepad.
            #endregion Send frame to output array for each device type.
            return true;
        }

        /// <summary>
        /// Builds the result back to front. The pass with l equal to Layers.Count paints every
        /// light opaque black, and then layers from the last down to index 0 are blended over it,
        /// so index 0 ends up on top. Inside this method, the parameter name hides the static
        /// Layers class.
        /// </summary>
        private Layer CombineLayers(ref ObservableCollection<Layer> Layers)
        {
            Color CombinedColor;
            Layer CombinedLayer = new Layer("renderedLayer", "renderedLayer");

            for (int l = Layers.Count; l >= 0; l--)
            {
                // The grid size comes from the selected keyboard, not from the layer.
                for (int x = 0; x < SelectedDevices.Keyboard.Width; x++)
                {
                    for (int y = 0; y < SelectedDevices.Keyboard.Height; y++)
                    {
                        if (l >= Layers.Count)
                        {
                            CombinedColor = Color.FromArgb(255, 0, 0, 0);
                        }
                        else
                        {
                            CombinedColor = CombineColors(Layers[l].Keyboard.GetPixel(x, y), CombinedLayer.Keyboard.GetPixel(x, y));
                        }
                        CombinedLayer.Keyboard.SetPixel(x, y, CombinedColor);
                    }

                }

                for (int i = 0; i < 5; i++)
                {
                    if (l >= Layers.Count)
                        CombinedColor = Color.FromArgb(255, 0, 0, 0);
                    else
                        CombinedColor = CombineColors(Layers[l].Mouse.GetLight(i), CombinedLayer.Mouse.GetLight(i));
                    CombinedLayer.Mouse.SetLight(i, CombinedColor);
                }

                for (int i = 0; i < 15; i++)
                {
                    if (l >= Layers.Count)
                        CombinedColor = Color.FromArgb(255, 0, 0, 0);
                    else
                        CombinedColor = CombineColors(Layers[l].Mousepad.GetLight(i), CombinedLayer.Mousepad.GetLight(i));
                    CombinedLayer.Mousepad.SetLight(i, CombinedColor);
                }
            }

            return CombinedLayer;
        }

        /// <summary>
        /// Blends c1 over c2 using only c1's alpha, and the result is opaque. For example, c1.R
        /// 200, c2.R 100 and c1.A 128 give a = 1 - 128/255 ≈ 0.498, so 200 - 100 x 0.498 ≈ 150.2,
        /// truncated to 150. Alpha 255 returns c1's RGB and alpha 0 returns c2's.
        /// </summary>
        private Color CombineColors(Color c1, Color c2)
        {
            double a = 1 - (c1.A / 255.0);
            return Color.FromRgb((byte)(c1.R - ((c1.R - c2.R) * a)), (byte)(c1.G - ((c1.G - c2.G) * a)), (byte)(c1.B - ((c1.B - c2.B) * a)));
        }

        /// <summary>
        /// The task runs on the thread pool until deviceOutputTaskStopRequested is set.
        /// </summary>
        private void StartOutput()
        {
            Log.NewMessage(LogType.Information, "Starting device output...");
            deviceOutputTask = new Task(SendFrameToDevices_Loop);
            deviceOutputTask.Start();
        }
        private async void StopOutput()
        {
            Log.NewMessage(LogType.Normal, "Stopping device output...");
            deviceOutputTaskStopRequested = true;
            await deviceOutputTask;
        }
        /// <summary>
        /// Sends the latest published arrays at OutputFps, independent of the render rate, so a
        /// frame may be sent twice or skipped. Mouse and mousepad output sit inside the
        /// keyboard-array check, so nothing is sent before the first keyboard frame. While Paused,
        /// the loop polls once per second.
        /// </summary>
        private void SendFrameToDevices_Loop()
        {
            Log.NewMessage(LogType.Information, "Started device output.");
            while (!deviceOutputTaskStopRequested)
            {
                // Another way to pause and slow down the engine!
                if (EngineState.State != "Paused")
                {
                    // Used for limiting the FPS.
                    DateTime sw = DateTime.Now;

                    #region Output to devices
                    if (RenderedKeyboardKeys != null)
                    {
                        if (SelectedDevices.Keyboard != null && SelectedDevices.Keyboard.Pointer != null)
                        {
                            // With UseSdk on but the SDK not ready, the keyboard gets no output.
                            // Without the SDK, the Colors16M setting picks between the 16M-color
                            // and standard update.
                            if (CEE.Options.Settings.UseSdk && EngineState.sdkReady)
                                sdkOutput.UpdateKeyboard(RenderedKeyboardKeys);
                            else if (!CEE.Options.Settings.UseSdk)
                            {
                                if (CEE.Options.Settings.Colors16M)
                                    deviceOutput.UpdateKeyboard16M(SelectedDevices.Keyboard.Pointer, RenderedKeyboardKeys);
                                else
                                    deviceOutput.UpdateKeyboard(SelectedDevices.Keyboard.Pointer, RenderedKeyboardKeys);
                            }
                        }
                        // A mouse or mousepad chosen after the last frame has no array until
                        // the next GenerateFrame, so each is sent only once its array exists.
                        if (RenderedMouseKeys != null && SelectedDevices.Mouse != null && SelectedDevices.Mouse.Pointer != null)
                            deviceOutput.UpdateMouse(SelectedDevices.Mouse.Pointer, RenderedMouseKeys);
                        if (RenderedMousepadKeys != null && SelectedDevices.Mousepad != null && SelectedDevices.Mousepad.Pointer != null)
                            deviceOutput.UpdateMousepad(SelectedDevices.Mousepad.Pointer, RenderedMousepadKeys);

                        // Increment our frames sent for the FPS counter.
                        framesSent++;
                    }
                    #endregion Output to devices

                    // Limit frames per second by calculating the time the frame took to render 
                    // and subtracting it to fill the rest of the time.
                    TimeSpan helperVariable = (DateTime.Now - sw);
                    // Same limiter as the render loop: OutputFps 30 gives a budget of about 33.3
                    // ms per pass.
                    double millisecondsToWait = ((1000.0 / CEE.Options.Settings.OutputFps) - helperVariable.TotalMilliseconds);
                    if (millisecondsToWait < 0)
                        millisecondsToWait = 0;
                    if (millisecondsToWait != 0)
                        Thread.Sleep((int)millisecondsToWait);
                }
                else
                {
                    // We are currently paused, so just wait...
                    Thread.Sleep(1000);
                }
            }
            Log.NewMessage(LogType.Information, "Stopped device output.");
        }

        /// <summary>
        /// Starts the audio capture thread.
        /// </summary>
        private void StartAudioCapture()
        {
            Log.NewMessage(LogType.Information, "Starting audio capture...");
            // RestartAudioCapture awaits this task after calling AudioCapture.Stop, and that await
            // completes only when AudioCapture.Start returns.
            audioCaptureTask = new Task(() =>
            {
                AudioCapture.Start();
            });
            audioCaptureTask.Start();
        }
        /// <summary>
        /// Stops the audio capture thread and starts it again (used for changing audio devices).
        /// </summary>
        private async void RestartAudioCapture()
        {
            AudioCapture.Stop();
            await audioCaptureTask;
            audioCaptureTask = new Task(() =>
            {
                AudioCapture.Start();
            });
            audioCaptureTask.Start();
        }

        /// <summary>
        /// Triggered by the framesRenderedTimer.  Calculates framerate for output and render thread.
        /// </summary>
        /// <param name="sender"></param>
        private static void framesRenderedTimer_Tick(Object sender)
        {
            // Runs on a timer thread each second: it passes both counts to UpdateFps and zeroes
            // them, so each figure counts the events of the last second.
            UpdateFramesPerSecond.UpdateFps(framesRendered, framesSent);
            framesRendered = 0;
            framesSent = 0;
        }
    }
}

/*
 * Sets up the main window, starts the engine and turns the window's controls into settings and
 * engine requests. On load it hooks delegates that pass log, profile, layer and frame updates from
 * other threads to the window's thread, loads the options and texts, fills the lists and copies
 * the options into the controls. Only then does it start the engine on a background thread. The
 * window never calls the engine directly: it sets EngineState.State to a request string such as
 * "RequestStop" or "RequestChangeAudioDevice". A layer is edited as a copy that replaces the
 * original on accept. The keyboard view is a canvas of key shapes built from the selected
 * keyboard's LED matrix, which ColorKeys paints from the last frame, the press counts or the
 * edited layer's selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using NAudio.CoreAudioApi;
using CorsairEffectsEngine.ColorEffects;
using CorsairEffectsEngine.Controls;
using CorsairEffectsEngine.EngineComponents;
using CorsairEffectsEngine.Input;
using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Support_Classes;
using static CorsairEffectsEngine.CEE;

namespace CorsairEffectsEngine
{
    public partial class MainWindow
    {
        #region ###################### State ######################

        /// <summary>
        /// The copy of a layer that the editing panel changes; accept puts it in place of
        /// EditingOriginal wherever that layer stands then (and drops it if that layer was
        /// deleted), cancel drops it.
        /// </summary>
        private Layer EditingLayer;
        /// <summary>
        /// The layer object that was in Layers.Collection when editing began, kept by reference so
        /// accept can find it with IndexOf. EndEditing does not clear it; only the next edit
        /// replaces it.
        /// </summary>
        private Layer EditingOriginal;
        /// <summary>
        /// False while the editing grids are filled from EditingLayer, so their change events
        /// write nothing back.
        /// </summary>
        private bool EditingLoaded;
        /// <summary>
        /// False while the settings controls are filled from the options, so their change events
        /// store nothing.
        /// </summary>
        private bool WindowInitialized;
        private bool IgnoreProfileListBoxUpdate;
        /// <summary>
        /// The current user's Run key, opened with write access. As a field initialiser it is
        /// opened when the window is constructed, before InitializeComponent runs.
        /// </summary>
        private RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

        /// <summary>
        /// Kept so Window_Closing can stop waiting once the thread has ended, even if the engine
        /// never set the state to "Stopped".
        /// </summary>
        private Thread engineThread;
        /// <summary>
        /// A Windows Forms icon, not a WPF element. Window_Closing disposes it so it leaves the
        /// notification area when the program exits.
        /// </summary>
        private System.Windows.Forms.NotifyIcon trayIcon;
        /// <summary>
        /// Null until UpdateKeyboardOverlay builds it, and again while no keyboard is selected.
        /// ColorKeys does nothing while it is null.
        /// </summary>
        private Canvas keyboardCanvas;
        /// <summary>
        /// When true, ColorKeys paints press counts and mouse clicks on keys are ignored. It also
        /// makes the KeyboardPreview delegate repaint even with the live preview off.
        /// </summary>
        private bool showHeatmap;
        /// <summary>
        /// Which random-lights colour range the RGB sliders edit: the start or the end colour.
        /// </summary>
        private bool editingStartRange;

        /// <summary>
        /// Each id is a layer's ID (AddLayer passes it as both arguments to Layer) and also its
        /// StringDB text id. The order is the order of the add-layer buttons.
        /// </summary>
        private static readonly string[] MaskEffectIds = { "effectMaskStatic", "effectMaskSpectro", "effectRandomLights", "effectMaskSwipe", "effectMaskCpuUsage", "effectMaskReactive" };
        /// <summary>
        /// Item ids of ColorEffectComboBox. The keys in SetColorGridLayout must match them, or no
        /// colour grid shows for that effect.
        /// </summary>
        private static readonly string[] ColorEffectIds = { "effectColorSolid", "effectColorBreathe", "effectColorSpectrumCycle", "effectColorGradient", "effectColorRainbow", "effectColorDefinedRows", "effectColorCPUUsage", "effectColorGPUUsage", "effectColorWindowsAccent" };
        /// <summary>
        /// Five levels that map to verbosity 3 to 7 by index: Error 3, Warning 4, Normal 5,
        /// Information 6, Debug 7. These are the same numbers LogType and Log.Level use.
        /// </summary>
        private static readonly string[] LogVerbosityIds = { "logVerbosityError", "logVerbosityWarning", "logVerbosityNormal", "logVerbosityInformation", "logVerbosityDebug" };
        /// <summary>
        /// Log.Verbosity of the first LogVerbosityComboBox item; each next item is one more.
        /// </summary>
        private const int FirstVerbosity = 3;

        /// <summary>
        /// All setup waits for Window_Loaded, which needs the options and string tables loaded
        /// first.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        #endregion ################### State ######################

        #region ###################### Start and exit ######################

        /// <summary>
        /// The order of steps matters. The delegates come first so messages logged while loading
        /// reach the log panel, and the options load before StringDB because the language comes
        /// from them. FillLists runs before OptionsToWindow because selecting by value needs the
        /// items. The engine starts last.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetDelegates();
            Options.Load();
            StringDB.Load(Options.Settings.Language);
            FillLists();
            ApplyTexts();
            OptionsToWindow();

            // These have no handler in the XAML, so they are hooked here.
            StateChanged += Window_StateChanged;
            // Hooked after OptionsToWindow, so setting the verbosity index while loading does not
            // run this handler.
            ProfilesListBox.MouseDoubleClick += profilesListBoxStyle_ItemDoubleClick;
            // Example: index 0 gives verbosity 3 (errors only) and index 4 gives 7, which passes
            // every severity through.
            LogVerbosityComboBox.SelectionChanged += (s, a) => Log.Verbosity = FirstVerbosity + LogVerbosityComboBox.SelectedIndex;
            // Both pickers were set to blue and red in OptionsToWindow before these handlers
            // existed, so loading them caused no repaint.
            fgHeatmapColorLeastPicker.SelectedColorChanged += (s, a) => ColorKeys();
            fgHeatmapColorMostPicker.SelectedColorChanged += (s, a) => ColorKeys();

            // UpdateDataContext sets this again when the engine replaces Layers.Collection with a
            // new object.
            LayerListBox.ItemsSource = Layers.Collection;
            RefreshProfileList();
            CreateTrayIcon();
            // Set only now, so every change event raised while OptionsToWindow filled the controls
            // stored nothing.
            WindowInitialized = true;

            // The request is set before the thread exists, so the engine finds it the first time
            // it reads the state.
            EngineState.State = "RequestStart";
            // The thread's only work is constructing an Engine, so it lives as long as that
            // constructor runs. As a background thread it cannot keep the process alive once the
            // window has closed.
            engineThread = new Thread(() => new Engine()) { IsBackground = true, Name = "Engine" };
            engineThread.Start();
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // The check looks for either of two vendor processes by name. ShowDialog blocks, so
            // the window is minimized only after the warning is dismissed.
            if (Options.Settings.WarnIfCueIsOpen && (Process.GetProcessesByName("CUE").Length > 0 || Process.GetProcessesByName("CorsairHID").Length > 0))
                new CustomMessageBox(this, StringDB.GetMessage("cueIsOpenWarning")).ShowDialog();
            // Minimizing raises Window_StateChanged, which also hides the window to the tray when
            // MinimizeToTray is set.
            if (Options.Settings.StartMinimized)
                WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Waits for the engine to stop, so it can give the devices their own lighting back, but
        /// not for ever: an engine stuck on the window's thread must not keep the program open.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            EngineState.State = "RequestStop";
            // Polling every 50 ms up to this deadline makes at most about a hundred checks. The
            // loop ends early on "Stopped" or when the engine thread has died.
            DateTime giveUp = DateTime.Now.AddSeconds(5);
            while (EngineState.State != "Stopped" && engineThread.IsAlive && DateTime.Now < giveUp)
                Thread.Sleep(50);
            // Saved after the wait, so anything the engine changed while stopping is included.
            Options.Save();
            trayIcon.Dispose();
            // The existence check keeps Process.Start from being given a missing or empty path.
            if (Options.Settings.LaunchCueOnExit && System.IO.File.Exists(Options.Settings.CuePath))
                Process.Start(Options.Settings.CuePath);
        }

        private void CloseMainWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void PauseResumeEngine(object sender, RoutedEventArgs e)
        {
            // Only a settled state is toggled. While a request such as "RequestPause" is still
            // pending, the click does nothing, so it cannot be overwritten by the opposite
            // request.
            if (EngineState.State == "Paused")
                EngineState.State = "RequestUnpause";
            else if (EngineState.State == "Running")
                EngineState.State = "RequestPause";
        }

        /// <summary>
        /// The engine's automatic profile switching only acts while the window is minimized.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Copied on every change, so the switching logic always sees the current state.
            Profiles.ProfileSwapSettings.WindowState = WindowState;
            if (WindowState == WindowState.Minimized && Options.Settings.MinimizeToTray)
                Hide();
        }

        private void CreateTrayIcon()
        {
            // Uses the system's generic application icon. The tooltip text comes from StringDB in
            // the language loaded at that moment.
            trayIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = System.Drawing.SystemIcons.Application,
                Text = StringDB.GetMessage("trayTooltip"),
                Visible = true
            };
            // NotifyIcon cannot show a WPF menu, so a right-click opens the window's TrayMenu
            // resource at the mouse pointer instead.
            trayIcon.MouseClick += (s, a) =>
            {
                if (a.Button != System.Windows.Forms.MouseButtons.Right)
                    return;
                var menu = (ContextMenu)FindResource("TrayMenu");
                menu.Placement = PlacementMode.MousePoint;
                menu.IsOpen = true;
            };
            // Show comes first because a window hidden to the tray cannot be restored while
            // hidden. Activate then brings it to the front.
            trayIcon.MouseDoubleClick += (s, a) =>
            {
                Show();
                WindowState = WindowState.Normal;
                Activate();
            };
        }

        /// <summary>
        /// Engine, profile and log updates come from other threads, so each is passed to the
        /// window's thread.
        /// </summary>
        private void SetDelegates()
        {
            // BeginInvoke queues the line and returns at once, so the logging thread never waits
            // for the window's thread.
            Log.Delegate = (type, text) => Dispatcher.BeginInvoke(new Action(() => AddLogLine(type, text)));
            UpdateCurrentProfileLabel.Delegate = profile => Dispatcher.BeginInvoke(new Action(() => ShowCurrentProfile(profile)));
            UpdateUnsavedChangesVisibility.Delegate = visibility => Dispatcher.BeginInvoke(new Action(() => ProfileUnsavedChanges.Visibility = visibility));
            // Layers.Collection may now be a different object, so the binding is set again. The
            // overlay is rebuilt because a new keyboard model has a different matrix.
            UpdateDataContext.Delegate = () => Dispatcher.BeginInvoke(new Action(() =>
            {
                LayerListBox.ItemsSource = Layers.Collection;
                LayerListBox.Items.Refresh();
                UpdateKeyboardOverlay();
            }));
            // The two counts fill the format string's placeholders, frames rendered first and
            // frames sent second.
            UpdateFramesPerSecond.Delegate = (rendered, sent) => Dispatcher.BeginInvoke(new Action(() =>
                ActualFramesPerSecond.Content = string.Format(StringDB.GetMessage("ActualFramesPerSecond"), rendered, sent)));
            // The settings are checked on the calling thread, so no work is queued for the window
            // when neither the live preview nor the heatmap is shown.
            KeyboardPreview.Delegate = () =>
            {
                if (Options.Settings.DisplayLiveKeyboardPreview || showHeatmap)
                    Dispatcher.BeginInvoke(new Action(ColorKeys));
            };
        }

        private void AddLogLine(int type, string text)
        {
            // Margin 0 stacks the lines without paragraph spacing. The time is local time with
            // seconds.
            var line = new Paragraph(new Run(DateTime.Now.ToString("HH:mm:ss") + "  " + text)) { Margin = new Thickness(0) };
            // Severity 3 or lower is an error and shows red; 4 is a warning and shows orange.
            // Every other level keeps the default colour.
            if (type <= 3)
                line.Foreground = Brushes.Red;
            else if (type == 4)
                line.Foreground = Brushes.DarkOrange;
            LogTextBox.Document.Blocks.Add(line);
            LogTextBox.ScrollToEnd();
        }

        private void ShowCurrentProfile(string profile)
        {
            // A null profile shows an empty name. A path such as profiles\Gaming.xml shows as
            // "Gaming".
            CurrentProfileLabel.Content = string.Format(StringDB.GetMessage("CurrentProfileLabel"),
                profile == null ? "" : System.IO.Path.GetFileNameWithoutExtension(profile));
        }

        /// <summary>
        /// Every Label, Button, CheckBox and RadioButton takes the text whose id is its x:Name.
        /// </summary>
        private void ApplyTexts()
        {
            // An id with no element of that name, or whose element is not a ContentControl, is
            // skipped.
            foreach (var id in StringDB.Ids)
                if (FindName(id) is ContentControl control)
                    control.Content = StringDB.GetMessage(id);
            // The tray menu items are found by position, pause/resume first and close second, as
            // they have no x:Name.
            var trayMenu = (ContextMenu)FindResource("TrayMenu");
            ((MenuItem)trayMenu.Items[0]).Header = StringDB.GetMessage("trayPauseResume");
            ((MenuItem)trayMenu.Items[1]).Header = StringDB.GetMessage("trayClose");
            // These two labels hold formatted text rather than a plain id, so they are filled
            // again here with the new format strings.
            ShowCurrentProfile(Profiles.CurrentProfile);
            ActualFramesPerSecond.Content = string.Format(StringDB.GetMessage("ActualFramesPerSecond"), 0, 0);
        }

        /// <summary>
        /// Each NameIdPair carries an id. The handlers read a combo's SelectedValue back as that id
        /// string, as MouseSideComboBox_SelectionChanged and ShowRandomLightsColorControls do.
        /// </summary>
        private static List<NameIdPair> Items(IEnumerable<string> ids)
        {
            return ids.Select(id => new NameIdPair(id)).ToList();
        }

        /// <summary>
        /// Refreshed after a language change. It lists the same eleven combos that FillLists fills
        /// through Items.
        /// </summary>
        private IEnumerable<ComboBox> NameIdComboBoxes
        {
            get
            {
                return new[] { LogVerbosityComboBox, languageComboBox, MouseSideComboBox, ColorEffectComboBox, ColorEffect_Rainbow_DirectionComboBox,
                    GridEffect_RandomLights_StartTypeComboBox, GridEffect_RandomLights_EndTypeComboBox, GridEffect_Swipe_StyleComboBox,
                    GridEffect_CpuUsage_StyleComboBox, GridEffect_CpuUsage_BarDirectionComboBox, GridEffect_CpuUsage_GraphDirectionComboBox };
            }
        }

        private void FillLists()
        {
            // One set of direction ids is shared by the rainbow and bar-direction combos; the
            // other direction combos take subsets.
            string[] directions = { "directionLeft", "directionRight", "directionUp", "directionDown" };
            LogVerbosityComboBox.ItemsSource = Items(LogVerbosityIds);
            languageComboBox.ItemsSource = Items(StringDB.Languages);
            MouseSideComboBox.ItemsSource = Items(new[] { "directionLeft", "directionRight" });
            ColorEffectComboBox.ItemsSource = Items(ColorEffectIds);
            ColorEffect_Rainbow_DirectionComboBox.ItemsSource = Items(directions);
            GridEffect_RandomLights_StartTypeComboBox.ItemsSource = Items(new[] { "effectRandomLightsRandom", "effectRandomLightsDefined" });
            GridEffect_RandomLights_EndTypeComboBox.ItemsSource = Items(new[] { "effectRandomLightsRandom", "effectRandomLightsDefined" });
            GridEffect_Swipe_StyleComboBox.ItemsSource = Items(new[] { "directionBounce", "directionLeft", "directionRight" });
            GridEffect_CpuUsage_StyleComboBox.ItemsSource = Items(new[] { "cpuStyleBar", "cpuStyleGraph" });
            GridEffect_CpuUsage_BarDirectionComboBox.ItemsSource = Items(directions);
            GridEffect_CpuUsage_GraphDirectionComboBox.ItemsSource = Items(new[] { "directionLeft", "directionRight" });

            // These items are plain values, not text ids, so they are not translated.
            GridEffect_Spectrograph_FftBinsPerPointComboBox.ItemsSource = new[] { "1", "2", "4", "8" };
            GridEffect_Spectrograph_WindowComboBox.ItemsSource = new[] { "Hann" };
            // Integers matched against settings.FftSize by SelectedItem. Each is a power of two,
            // as SampleAggregator requires.
            FftSizeComboBox.ItemsSource = new[] { 256, 512, 1024, 2048, 4096, 8192 };

            // The combos hold device names, and OptionsToWindow selects the stored model by that
            // name.
            KeyboardModelComboBox.ItemsSource = DeviceHandler.DeviceList.Keyboards.Select(device => device.Name).ToList();
            KeyboardLayoutComboBox.ItemsSource = DeviceHandler.KeyboardLayouts;
            MouseModelComboBox.ItemsSource = DeviceHandler.DeviceList.Mice.Select(device => device.Name).ToList();
            MousepadModelComboBox.ItemsSource = DeviceHandler.DeviceList.Mousepads.Select(device => device.Name).ToList();

            // A failure here is logged and the load carries on, leaving both audio combos empty.
            try
            {
                var enumerator = new MMDeviceEnumerator();
                AudioOutputDeviceComboBox.ItemsSource = enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active).Select(device => device.FriendlyName).ToList();
                AudioInputDeviceComboBox.ItemsSource = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active).Select(device => device.FriendlyName).ToList();
            }
            catch (Exception ex)
            {
                Log.NewMessage(3, "Failed to list the audio devices.");
                Log.NewMessage(3, ex.Message);
            }
        }

        /// <summary>
        /// Runs while WindowInitialized is false, so the change events raised by these assignments
        /// store nothing back into the options.
        /// </summary>
        private void OptionsToWindow()
        {
            var settings = Options.Settings;
            CheckMinimizeToTray.IsChecked = settings.MinimizeToTray;
            CheckStartWithWindows.IsChecked = settings.StartWithWindows;
            CheckStartMinimized.IsChecked = settings.StartMinimized;
            CheckDisplayLiveKeyboardPreview.IsChecked = settings.DisplayLiveKeyboardPreview;
            CheckWarnIfCueIsOpen.IsChecked = settings.WarnIfCueIsOpen;
            CheckLaunchCueOnExit.IsChecked = settings.LaunchCueOnExit;
            CheckRestoreLightingOnExit.IsChecked = settings.RestoreLightingOnExit;
            Check16MColours.IsChecked = settings.Colors16M;
            CheckInvertM1.IsChecked = settings.InvertM1;
            UseSdkCheckBox.IsChecked = settings.UseSdk;
            // The accent is stored as a colour string such as "#FF3366CC" and parsed back here.
            AccentColorPicker.SelectedColor = (Color)ColorConverter.ConvertFromString(settings.AccentColor);
            // Called directly because AccentColorPicker_SelectedColorChanged returns early before
            // WindowInitialized is set. Its ColorKeys call does nothing while the canvas is null.
            ApplyAccentColor();
            MouseSideComboBox.SelectedValue = settings.MouseSide;
            FftSizeComboBox.SelectedItem = settings.FftSize;
            languageComboBox.SelectedValue = settings.Language;
            CpuRefreshRateUpDown.Value = settings.CpuRefreshRate;
            GpuRefreshRateUpDown.Value = settings.GpuRefreshRate;
            CuePathTextBox.Text = settings.CuePath;
            KeyboardModelComboBox.SelectedItem = settings.KeyboardModel;
            KeyboardLayoutComboBox.SelectedItem = settings.KeyboardLayout;
            MouseModelComboBox.SelectedItem = settings.MouseModel;
            MousepadModelComboBox.SelectedItem = settings.MousepadModel;
            RenderFpsUpDown.Value = settings.RenderFps;
            OutputFpsUpDown.Value = settings.OutputFps;
            // The default verbosity of 6 selects index 3, the Information item.
            LogVerbosityComboBox.SelectedIndex = Log.Verbosity - FirstVerbosity;

            // The engine captures the device named in the options, so "use the default" names the
            // current default device before the engine starts.
            if (settings.AudioUseDefaultOutput)
                settings.AudioOutputDevice = GetDefaultDevice(DataFlow.Render)?.FriendlyName ?? settings.AudioOutputDevice;
            if (settings.AudioUseDefaultInput)
                settings.AudioInputDevice = GetDefaultDevice(DataFlow.Capture)?.FriendlyName ?? settings.AudioInputDevice;
            AudioOutputDeviceRadioButton.IsChecked = settings.AudioFromOutput;
            AudioInputDeviceRadioButton.IsChecked = settings.AudioFromInput;
            UseDefaultOutputDevice.IsChecked = settings.AudioUseDefaultOutput;
            UseDefaultInputDevice.IsChecked = settings.AudioUseDefaultInput;
            // A combo is greyed out while its default device is used, since the options name the
            // default device then.
            AudioOutputDeviceComboBox.IsEnabled = !settings.AudioUseDefaultOutput;
            AudioInputDeviceComboBox.IsEnabled = !settings.AudioUseDefaultInput;
            AudioOutputDeviceComboBox.SelectedValue = settings.AudioOutputDevice;
            AudioInputDeviceComboBox.SelectedValue = settings.AudioInputDevice;

            IdleProfileCheckBox.IsChecked = Options.Profiles.Idle.Enabled;
            AudioProfileCheckBox.IsChecked = Options.Profiles.Audio.Enabled;
            SilenceProfileCheckBox.IsChecked = Options.Profiles.Silence.Enabled;
            IdleTimeUpDown.Value = Options.Profiles.Idle.Time;
            AudioTimeUpDown.Value = Options.Profiles.Audio.Time;
            SilenceTimeUpDown.Value = Options.Profiles.Silence.Time;
            VolumeThresholdUpDown.Value = Options.Profiles.VolumeThreshold;

            // The heatmap colours are not kept in the options, so every start begins from blue to
            // red.
            fgHeatmapColorLeastPicker.SelectedColor = Colors.Blue;
            fgHeatmapColorMostPicker.SelectedColor = Colors.Red;
        }

        #endregion ################### Start and exit ######################

        #region ###################### Panels and layers ######################

        /// <summary>
        /// Exactly one of the four grids is shown. A grid outside this set hides all four.
        /// </summary>
        private void ShowPanel(Grid panel)
        {
            foreach (var grid in new[] { GridLog, GridSettings, GridProfiles, GridEffectEdit })
                grid.Visibility = grid == panel ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ProfilesButton_Click(object sender, RoutedEventArgs e)
        {
            ShowPanel(GridProfiles);
        }

        private void LogButton_Click(object sender, RoutedEventArgs e)
        {
            ShowPanel(GridLog);
        }

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            ShowPanel(GridSettings);
        }

        /// <summary>
        /// Shows or hides the list of mask effects; each is a button that adds a layer of it.
        /// </summary>
        private void AddLayerButton_Click(object sender, RoutedEventArgs e)
        {
            // The same button toggles the list. On each opening the buttons are rebuilt, so their
            // texts follow the current language.
            if (NewEffectsList.Visibility == Visibility.Visible)
            {
                NewEffectsList.Visibility = Visibility.Collapsed;
                return;
            }
            var list = new StackPanel();
            foreach (var id in MaskEffectIds)
            {
                var button = new Button { Content = StringDB.GetMessage(id), Tag = id, Margin = new Thickness(2) };
                // The id travels in Tag, so one handler serves every button.
                button.Click += (s, a) => AddLayer((string)((Button)s).Tag);
                list.Children.Add(button);
            }
            NewEffectsList.Children.Clear();
            NewEffectsList.Children.Add(list);
            NewEffectsList.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A new layer starts with the default colours and goes on top (index 0).
        /// </summary>
        private void AddLayer(string maskEffectId)
        {
            var layer = new Layer(maskEffectId, maskEffectId);
            SetLayerDefaults(ref layer);
            // The layer's name is derived from its colour effect, as accept does after editing.
            layer.UpdateName(layer.Colors.SelectedEffect);
            Layers.Collection.Insert(0, layer);
            Profiles.UnsavedChanges = true;
            NewEffectsList.Visibility = Visibility.Collapsed;
            // The new layer is inserted at 0, so selecting index 0 selects it.
            LayerListBox.SelectedIndex = 0;
        }

        private void DeleteLayerButton_Click(object sender, RoutedEventArgs e)
        {
            // With no selected layer, the index is -1 and nothing is removed.
            if (LayerListBox.SelectedIndex < 0) return;
            // If the removed layer is the one being edited, accept later finds no index for it and
            // drops the edit.
            Layers.Collection.RemoveAt(LayerListBox.SelectedIndex);
            Profiles.UnsavedChanges = true;
        }

        private void EditLayerButton_Click(object sender, RoutedEventArgs e)
        {
            if (LayerListBox.SelectedIndex < 0) return;
            // The reference is kept and the copy is edited, so the layer in the collection stays
            // unchanged until accept.
            EditingOriginal = Layers.Collection[LayerListBox.SelectedIndex];
            EditingLayer = Layers.CopyLayer(EditingOriginal);

            // The grids are filled with EditingLoaded false, so their change handlers do not write
            // these values back into EditingLayer while loading.
            EditingLoaded = false;
            ColorEffectComboBox.SelectedValue = EditingLayer.Colors.SelectedEffect;
            SetColorGridLayout(EditingLayer.Colors.SelectedEffect);
            ColorSettingsToWindow();
            EffectSettingsToWindow();
            // Runs after the settings are loaded and resets the random-lights grids to their
            // settings view.
            SetEffectGridLayout(EditingLayer.ID);
            EditingLoaded = true;
            ShowPanel(GridEffectEdit);
        }

        private void EffectEditAcceptButton_Click(object sender, RoutedEventArgs e)
        {
            // Accept does nothing when no layer is being edited.
            if (EditingLayer == null) return;
            EditingLayer.UpdateName(EditingLayer.Colors.SelectedEffect);
            // IndexOf compares references and returns -1 if the original was deleted meanwhile.
            // Replacing in place keeps the layer at its position in the stack.
            int index = Layers.Collection.IndexOf(EditingOriginal);
            if (index >= 0)
                Layers.Collection[index] = EditingLayer;
            Profiles.UnsavedChanges = true;
            EndEditing();
        }

        private void EffectEditCancelButton_Click(object sender, RoutedEventArgs e)
        {
            EndEditing();
        }

        private void EndEditing()
        {
            EditingLoaded = false;
            // With EditingLayer null, key clicks and the select buttons are ignored and ColorKeys
            // no longer highlights a selection.
            EditingLayer = null;
            ShowPanel(GridLog);
        }

        /// <summary>
        /// Shows the settings grid of one colour effect and hides the others.
        /// </summary>
        private void SetColorGridLayout(string colorEffectId)
        {
            // An id missing from this table collapses every colour grid.
            var grids = new Dictionary<string, Grid>
            {
                { "effectColorSolid", ColorEffect_Solid_Grid },
                { "effectColorBreathe", ColorEffect_Breathe_Grid },
                { "effectColorSpectrumCycle", ColorEffect_SpectrumCycle_Grid },
                { "effectColorGradient", ColorEffect_Gradient_Grid },
                { "effectColorRainbow", ColorEffect_Rainbow_Grid },
                { "effectColorDefinedRows", ColorEffect_DefinedRows_Grid },
                { "effectColorCPUUsage", ColorEffect_CpuUsage_Grid },
                { "effectColorGPUUsage", ColorEffect_GpuUsage_Grid },
                { "effectColorWindowsAccent", ColorEffect_WindowsAccent_Grid }
            };
            foreach (var pair in grids)
                pair.Value.Visibility = pair.Key == colorEffectId ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the settings grid of the layer's mask effect. Random lights paint their own
        /// colours, so the colour settings are hidden for them.
        /// </summary>
        private void SetEffectGridLayout(string maskEffectId)
        {
            // "effectMaskFillAll" shares the static effect's grid, so a layer with either ID shows
            // the same settings.
            var grids = new Dictionary<Grid, string[]>
            {
                { GridEffect_FillAll, new[] { "effectMaskStatic", "effectMaskFillAll" } },
                { GridEffect_Spectrograph, new[] { "effectMaskSpectro" } },
                { GridEffect_RandomLights, new[] { "effectRandomLights" } },
                { GridEffect_Swipe, new[] { "effectMaskSwipe" } },
                { GridEffect_CpuUsage, new[] { "effectMaskCpuUsage" } },
                { GridEffect_Reactive, new[] { "effectMaskReactive" } }
            };
            foreach (var pair in grids)
                pair.Key.Visibility = pair.Value.Contains(maskEffectId) ? Visibility.Visible : Visibility.Collapsed;
            // Random lights paint their own colours, so the shared colour panel is collapsed only
            // for them.
            GridColor.Visibility = maskEffectId == "effectRandomLights" ? Visibility.Collapsed : Visibility.Visible;
            // The range editor is always closed when a layer is opened, even if it was left open
            // in the last edit.
            GridEffect_RandomLights_ColorGrid.Visibility = Visibility.Collapsed;
            GridEffect_RandomLights_Settings.Visibility = Visibility.Visible;
        }

        #endregion ################### Panels and layers ######################

        #region ###################### Random lights colours ######################

        private void GridEffect_RandomLights_StartTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowRandomLightsColorControls(GridEffect_RandomLights_StartTypeComboBox, GridEffect_RandomLights_StartColorPicker, GridEffect_RandomLights_StartColorEditButton);
            EffectSettingsToLayer();
        }

        private void GridEffect_RandomLights_EndTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowRandomLightsColorControls(GridEffect_RandomLights_EndTypeComboBox, GridEffect_RandomLights_EndColorPicker, GridEffect_RandomLights_EndColorEditButton);
            EffectSettingsToLayer();
        }

        /// <summary>
        /// A defined colour is picked directly; a random one is edited as a range.
        /// </summary>
        private static void ShowRandomLightsColorControls(ComboBox typeComboBox, UIElement picker, UIElement editButton)
        {
            // A null selection counts as random, which shows the range edit button.
            bool defined = (string)typeComboBox.SelectedValue == "effectRandomLightsDefined";
            picker.Visibility = defined ? Visibility.Visible : Visibility.Collapsed;
            editButton.Visibility = defined ? Visibility.Collapsed : Visibility.Visible;
        }

        private void GridEffect_RandomLights_StartColorEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag passed first tells the accept button which end of the range, start or end,
            // receives the slider values.
            EditRandomLightsRange(true, EditingLayer.RandomLightsSettings.StartColor_Random_Low, EditingLayer.RandomLightsSettings.StartColor_Random_High);
        }

        private void GridEffect_RandomLights_EndColorEditButton_Click(object sender, RoutedEventArgs e)
        {
            EditRandomLightsRange(false, EditingLayer.RandomLightsSettings.EndColor_Random_Low, EditingLayer.RandomLightsSettings.EndColor_Random_High);
        }

        private void EditRandomLightsRange(bool start, Color low, Color high)
        {
            editingStartRange = start;
            // The sliders start from the stored range, so cancel leaves it unchanged.
            GridEffect_RandomLights_ColorSliders.Low = low;
            GridEffect_RandomLights_ColorSliders.High = high;
            GridEffect_RandomLights_Settings.Visibility = Visibility.Collapsed;
            GridEffect_RandomLights_ColorGrid.Visibility = Visibility.Visible;
        }

        private void GridEffect_RandomLights_AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            // Writes only to EditingLayer. The layer in the collection changes when the whole edit
            // is accepted.
            if (editingStartRange)
            {
                EditingLayer.RandomLightsSettings.StartColor_Random_Low = GridEffect_RandomLights_ColorSliders.Low;
                EditingLayer.RandomLightsSettings.StartColor_Random_High = GridEffect_RandomLights_ColorSliders.High;
            }
            else
            {
                EditingLayer.RandomLightsSettings.EndColor_Random_Low = GridEffect_RandomLights_ColorSliders.Low;
                EditingLayer.RandomLightsSettings.EndColor_Random_High = GridEffect_RandomLights_ColorSliders.High;
            }
            // Reuses cancel only to switch back to the settings grid.
            GridEffect_RandomLights_CancelButton_Click(sender, e);
        }

        private void GridEffect_RandomLights_CancelButton_Click(object sender, RoutedEventArgs e)
        {
            GridEffect_RandomLights_ColorGrid.Visibility = Visibility.Collapsed;
            GridEffect_RandomLights_Settings.Visibility = Visibility.Visible;
        }

        #endregion ################### Random lights colours ######################

        #region ###################### Keyboard view ######################

        /// <summary>
        /// Draws one rounded shape per key light over the cells its key covers in the selected
        /// keyboard's matrix (a matrix cell is a quarter key wide and a key row high); each shape
        /// holds its HardwareLedId name in Tag.
        /// </summary>
        private void UpdateKeyboardOverlay()
        {
            // Rebuilt from scratch each time. With no keyboard selected the canvas stays null and
            // the view stays empty.
            KeyboardImageGrid.Children.Clear();
            keyboardCanvas = null;
            var keyboard = SelectedDevices.Keyboard;
            if (keyboard == null) return;

            // A cell 10 wide and 40 high makes four cells one key wide. A standard key covering
            // columns 4 to 7 is therefore 40 by 40.
            const double cellWidth = 10, cellHeight = 40;
            var keys = new Dictionary<byte, Rect>();
            for (int row = 0; row < keyboard.Height; row++)
            {
                for (int column = 0; column < keyboard.Width; column++)
                {
                    byte id = keyboard.Map.LedMatrix[row, column];
                    // Cells holding 255 belong to no light and are skipped.
                    if (id == 255) continue;
                    var cell = new Rect(column * cellWidth, row * cellHeight, cellWidth, cellHeight);
                    // All cells of one id merge into their bounding box. Example: id 5 at columns
                    // 8 to 15 of row 2 gives Rect(80, 80, 80, 40). A key spanning two rows gets a
                    // box two rows high.
                    keys[id] = keys.TryGetValue(id, out var bounds) ? Rect.Union(bounds, cell) : cell;
                }
            }

            keyboardCanvas = new Canvas { Width = keyboard.Width * cellWidth, Height = keyboard.Height * cellHeight, Background = Brushes.Transparent };
            foreach (var key in keys)
            {
                var bounds = key.Value;
                // Shrinking each side by 2 leaves a 4-unit gap between neighbouring keys. The
                // corners get a radius of 4.
                bounds.Inflate(-2, -2);
                keyboardCanvas.Children.Add(new Path
                {
                    Data = new RectangleGeometry(bounds, 4, 4),
                    Tag = ((HardwareLedId)key.Key).ToString(),
                    Stroke = Brushes.DimGray,
                    StrokeThickness = 1
                });
            }
            KeyboardImageGrid.Children.Add(keyboardCanvas);
            ColorKeys();
        }

        /// <summary>
        /// Live preview: the colours of the last frame the engine sent. Heatmap: from the least to
        /// the most pressed key's colour by the presses counted. Otherwise the edited layer's
        /// selected keys stand out.
        /// </summary>
        private void ColorKeys()
        {
            if (keyboardCanvas == null) return;
            var frame = KeyboardPreview.LastFrame;
            var counts = InputDeviceExtensions.KeyPressCounts;
            // The floor of 1 avoids dividing by zero before any press. With a maximum of 40, a key
            // pressed 10 times blends a quarter of the way to the most-pressed colour.
            int most = Math.Max(1, counts.Max());
            Color least = fgHeatmapColorLeastPicker.SelectedColor ?? Colors.Blue;
            Color mostColor = fgHeatmapColorMostPicker.SelectedColor ?? Colors.Red;

            foreach (Path key in keyboardCanvas.Children)
            {
                // The Tag holds the light's name, so it is parsed back to the HardwareLedId that
                // indexes both the counts and the frame.
                int id = (int)(HardwareLedId)Enum.Parse(typeof(HardwareLedId), key.Tag.ToString());
                if (showHeatmap)
                    key.Fill = new SolidColorBrush(Helpers.BlendColors(least, mostColor, counts[id] / (double)most));
                else if (Options.Settings.DisplayLiveKeyboardPreview && frame != null && id < frame.Length && frame[id] != null)
                    key.Fill = new SolidColorBrush(Color.FromRgb(frame[id].KeyColor.R, frame[id].KeyColor.G, frame[id].KeyColor.B));
                else
                    key.Fill = EditingLayer != null && EditingLayer.SelectedKeySettings.Contains(key) ? (Brush)FindResource("AccentBrush") : Brushes.DarkGray;
            }
        }

        private void KeyboardViewBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clicks change the selection only while a layer is being edited and the heatmap is
            // off.
            if (showHeatmap || EditingLayer == null) return;
            if (e.OriginalSource is Path key && key.Tag != null)
            {
                // Toggles by light name, so one click flips one key in the copy, not in the layer
                // in the collection.
                EditingLayer.SelectedKeySettings.Toggle(key.Tag.ToString());
                ColorKeys();
            }
        }

        private void KeyboardSelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            if (EditingLayer == null) return;
            // Sets KeysAsBytes to a string of 64 'F' characters, its all-selected form;
            // select-none writes 64 '0' characters.
            EditingLayer.SelectedKeySettings.KeysAsBytes = new string('F', 64);
            ColorKeys();
        }

        private void KeyboardSelectNoneButton_Click(object sender, RoutedEventArgs e)
        {
            if (EditingLayer == null) return;
            EditingLayer.SelectedKeySettings.KeysAsBytes = new string('0', 64);
            ColorKeys();
        }

        private void ToggleKeyboardViewButton_Click(object sender, RoutedEventArgs e)
        {
            // Switching views also shows or hides the heatmap colour pickers and reset button,
            // then repaints.
            showHeatmap = !showHeatmap;
            GridForegroundHeatmap.Visibility = showHeatmap ? Visibility.Visible : Visibility.Collapsed;
            ColorKeys();
        }

        private void fgHeatmapResetCountButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears every count, so the next paint shows all keys in the least-pressed colour.
            InputDeviceExtensions.ResetKeyPressCounts();
            ColorKeys();
        }

        #endregion ################### Keyboard view ######################

        #region ###################### Settings ######################

        private void CheckDisplayLiveKeyboardPreview_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            // An indeterminate check box counts as unchecked. The options are written to disk only
            // when the window closes.
            Options.Settings.DisplayLiveKeyboardPreview = CheckDisplayLiveKeyboardPreview.IsChecked ?? false;
            ColorKeys();
        }

        private void CheckWarnIfCueIsOpen_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.WarnIfCueIsOpen = CheckWarnIfCueIsOpen.IsChecked ?? false;
        }

        private void CheckLaunchCueOnExit_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.LaunchCueOnExit = CheckLaunchCueOnExit.IsChecked ?? false;
        }

        private void CheckRestoreLightingOnExit_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.RestoreLightingOnExit = CheckRestoreLightingOnExit.IsChecked ?? false;
        }

        private void Check16MColours_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.Colors16M = Check16MColours.IsChecked ?? false;
        }

        private void CheckInvertM1_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.InvertM1 = CheckInvertM1.IsChecked ?? false;
        }

        private void UseSdkCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Only the checked case asks the engine to set up the SDK. Unchecking stores false and
            // makes no request.
            if (!WindowInitialized) return;
            Options.Settings.UseSdk = true;
            EngineState.State = "RequestInitializeSdk";
        }

        private void UseSdkCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.UseSdk = false;
        }

        private void AccentColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            // A cleared picker is ignored, so the stored colour always stays parseable.
            if (!WindowInitialized || AccentColorPicker.SelectedColor == null) return;
            // Color.ToString gives the "#AARRGGBB" form that OptionsToWindow and ApplyAccentColor
            // parse.
            Options.Settings.AccentColor = AccentColorPicker.SelectedColor.Value.ToString();
            ApplyAccentColor();
        }

        /// <summary>
        /// The window's accent shows through the AccentBrush resource of App.xaml.
        /// </summary>
        private void ApplyAccentColor()
        {
            // Replacing the resource updates every element that refers to it dynamically.
            // ColorKeys then repaints the selected keys.
            Application.Current.Resources["AccentBrush"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString(Options.Settings.AccentColor));
            ColorKeys();
        }

        private void MouseSideComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!WindowInitialized || MouseSideComboBox.SelectedValue == null) return;
            Options.Settings.MouseSide = (string)MouseSideComboBox.SelectedValue;
        }

        /// <summary>
        /// The capture is restarted, since the sample aggregator is made with the FFT size.
        /// </summary>
        private void FftSizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items are integers, so the cast holds. A null selection is ignored.
            if (!WindowInitialized || FftSizeComboBox.SelectedItem == null) return;
            Options.Settings.FftSize = (int)FftSizeComboBox.SelectedItem;
            // Changing the FFT size asks the engine to change the audio device.
            EngineState.State = "RequestChangeAudioDevice";
        }

        private void languageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!WindowInitialized || languageComboBox.SelectedValue == null) return;
            // StringDB is reloaded before ApplyTexts and the combo refresh, so both read the new
            // language.
            Options.Settings.Language = (string)languageComboBox.SelectedValue;
            StringDB.Load(Options.Settings.Language);
            ApplyTexts();
            foreach (var comboBox in NameIdComboBoxes)
                comboBox.Items.Refresh();
        }

        private void CpuRefreshRateUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!WindowInitialized) return;
            // An emptied up-down stores 1000 ms. UsageSampler reads the rate when it schedules
            // each next sample, so a new rate applies from the following sample.
            Options.Settings.CpuRefreshRate = CpuRefreshRateUpDown.Value ?? 1000;
        }

        private void GpuRefreshRateUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!WindowInitialized) return;
            Options.Settings.GpuRefreshRate = GpuRefreshRateUpDown.Value ?? 1000;
        }

        private void CuePathTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.CuePath = CuePathTextBox.Text;
        }

        private void DonateButton_Click(object sender, RoutedEventArgs e)
        {
            // The address is a string in the StringDB tables, opened through the shell.
            Process.Start(StringDB.GetMessage("donateAddress"));
        }

        private void VisitWebsiteButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(StringDB.GetMessage("websiteAddress"));
        }

        /// <summary>
        /// Stores the four device choices and lets the engine select and set up the devices. The
        /// engine rebuilds the layers for a new keyboard model between frames.
        /// </summary>
        private void PeripheralsSettingsChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shared by the four device combos, so a change to any of them stores all four.
            if (!WindowInitialized) return;
            // No selection stores an empty model name; the layout falls back to "None".
            Options.Settings.KeyboardModel = KeyboardModelComboBox.SelectedItem as string ?? "";
            Options.Settings.KeyboardLayout = KeyboardLayoutComboBox.SelectedItem as string ?? "None";
            Options.Settings.MouseModel = MouseModelComboBox.SelectedItem as string ?? "";
            Options.Settings.MousepadModel = MousepadModelComboBox.SelectedItem as string ?? "";
            EngineState.State = "RequestChangeCorsairDevice";
        }

        #endregion ################### Settings ######################
    }
}

/*
 * Event handlers for the main window's editing grids copy control values into the shared Options
 * settings, or into the layer being edited through the parameterless EffectSettingsToLayer and
 * ColorSettingsToLayer, and manage the profile files. The spectrograph up-downs keep a minimum gap
 * between their min and max values before anything is copied. Profile handlers call Profiles to
 * save, load and delete, then rebuild the lists with RefreshProfileList. While the lists are
 * rebuilt, the IgnoreProfileListBoxUpdate flag stops the selection handler from writing half-built
 * selections into Options. Most settings handlers return early until WindowInitialized is set, and
 * audio device changes set EngineState.State to "RequestChangeAudioDevice".
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using CUE.NET;
using CUE.NET.Devices.Generic.Enums;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using System.Windows.Forms;
using Microsoft.Win32;
using Xceed.Wpf.Toolkit;
using CUE.NET.Devices.Generic;
using CorsairEffectsEngine.Controls;
using CorsairEffectsEngine.EngineComponents;
using static CorsairEffectsEngine.CEE;
using CorsairEffectsEngine.Support_Classes;

namespace CorsairEffectsEngine
{
    public partial class MainWindow
    {
        #region ###################### EditingGrid Effect ######################

        //////////////////////////////////////////////
        /// Converts the settings on the LayerEditingGrid to 
        /// the settings of a Layer.
        private void EffectSettingsToLayer(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Until EditingLoaded is true, a value change neither adjusts a partner control nor
            // writes to the layer.
            if (!EditingLoaded) return;
            // Only IntegerUpDown senders get the min/max clamping; any other control using this
            // handler goes straight to the copy at the end.
            if (sender.GetType() == typeof(IntegerUpDown))
            {
                switch (((IntegerUpDown)sender).Name)
                {
                    // Min dB must stay at least 10 below max dB. Example: with max at -20, setting
                    // min to -15 gives -15 > -30, and since -15 <= -10, max is raised to -5. A min
                    // above -10, such as -5, is pushed back to -10 instead, and the max is left
                    // alone.
                    case "GridEffect_Spectrograph_DbMinUpDown":
                        if (GridEffect_Spectrograph_DbMinUpDown.Value >
                            GridEffect_Spectrograph_DbMaxUpDown.Value - 10)
                            if (GridEffect_Spectrograph_DbMinUpDown.Value <= -10)
                                GridEffect_Spectrograph_DbMaxUpDown.Value = GridEffect_Spectrograph_DbMinUpDown.Value + 10;
                            else
                                GridEffect_Spectrograph_DbMinUpDown.Value = -10;
                        break;
                    // Max dB must stay at least 10 above min dB. Example: with min at -60, setting
                    // max to -55 gives -55 < -50, and since -55 >= -110, min drops to -65. A max
                    // below -110 is reset to -110 instead, so the min can reach -120 but never
                    // lower through this path.
                    case "GridEffect_Spectrograph_DbMaxUpDown":
                        if (GridEffect_Spectrograph_DbMaxUpDown.Value <
                            GridEffect_Spectrograph_DbMinUpDown.Value + 10)
                            if (GridEffect_Spectrograph_DbMaxUpDown.Value >= -110)
                                GridEffect_Spectrograph_DbMinUpDown.Value = GridEffect_Spectrograph_DbMaxUpDown.Value - 10;
                            else
                                GridEffect_Spectrograph_DbMaxUpDown.Value = -110;
                        break;
                    // The same rule with a 1000 Hz gap. Example: with max at 15500, setting min to
                    // 15000 gives 15000 > 14500, so max becomes 16000. A min above 20000 is reset
                    // to 20000.
                    case "GridEffect_Spectrograph_FreqMinUpDown":
                        if (GridEffect_Spectrograph_FreqMinUpDown.Value >
                            GridEffect_Spectrograph_FreqMaxUpDown.Value - 1000)
                            if (GridEffect_Spectrograph_FreqMinUpDown.Value <= 20000)
                                GridEffect_Spectrograph_FreqMaxUpDown.Value = GridEffect_Spectrograph_FreqMinUpDown.Value + 1000;
                            else
                                GridEffect_Spectrograph_FreqMinUpDown.Value = 20000;
                        break;
                    // Max frequency must stay 1000 above min. Example: with min at 2500, setting
                    // max to 3000 gives 3000 < 3500, so min becomes 2000. A max below 1100 is
                    // reset to 1100, which keeps the derived min at 100 or more.
                    case "GridEffect_Spectrograph_FreqMaxUpDown":
                        if (GridEffect_Spectrograph_FreqMaxUpDown.Value <
                            GridEffect_Spectrograph_FreqMinUpDown.Value + 1000)
                            if (GridEffect_Spectrograph_FreqMaxUpDown.Value >= 1100)
                                GridEffect_Spectrograph_FreqMinUpDown.Value = GridEffect_Spectrograph_FreqMaxUpDown.Value - 1000;
                            else
                                GridEffect_Spectrograph_FreqMaxUpDown.Value = 1100;
                        break;
                }
            }
            // The copy runs after clamping, so the layer receives the adjusted pair rather than
            // the value that was typed.
            EffectSettingsToLayer();
        }
        /// <summary>
        /// Combo-box changes skip the EditingLoaded check and the clamping, and copy the effect
        /// settings straight away.
        /// </summary>
        private void EffectSettingsToLayer(object sender, SelectionChangedEventArgs e)
        {
            EffectSettingsToLayer();
        }

        private void GridEffect_Swipe_WidthUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Rounds the swipe width to two decimals, for example 1.237 becomes 1.24, and a null
            // value becomes 0. Writing the rounded value back can raise this event again, but the
            // value is already rounded and stays the same.
            GridEffect_Swipe_WidthUpDown.Value =
                Math.Round(GridEffect_Swipe_WidthUpDown.Value ?? 0, 2);

            EffectSettingsToLayer();
        }

        #endregion ################### EditingGrid Effect ######################

        #region ###################### EditingGrid Color #######################
        //////////////////////////////////////////////
        /// When the combobox selection changes it updates/shows the required settings grid.
        private void ColorEffectComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected item is cast to NameIdPair. Its ID goes to SetColorGridLayout before
            // the copy, so ColorSettingsToLayer reads the controls that belong to the newly chosen
            // color effect.
            var item = (NameIdPair) ColorEffectComboBox.SelectedItem;
            SetColorGridLayout(item.ID);
            ColorSettingsToLayer();
        }

        //////////////////////////////////////////////
        /// Converts the settings on the LayerEditingGrid to 
        /// the settings of a Layer.
        private void ColorSettingsToLayer(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            // The new colour passed in the event args is not used; all colour settings are read
            // from the grid again.
            ColorSettingsToLayer();
        }

        #endregion ################### EditingGrid Color ######################


        #region ###################### EditingGrid Profile #####################

        //////////////////////////////////////////////
        /// Put the profiles into the list and combobox. Requires this ignore flag
        /// because updating the combobox with a SelectedIndex will instantly
        /// fire the updater sequence again, while itself is not done yet.
        private void RefreshProfileList()
        {
            // The flag must be set before the clears. Clearing and refilling the combo boxes
            // changes their selections, and ProfileComboBoxes_SelectionChanged would otherwise
            // copy those partial selections into Options.
            IgnoreProfileListBoxUpdate = true;
            ProfilesListBox.Items.Clear();
            IdleProfileComboBox.Items.Clear();
            AudioProfileComboBox.Items.Clear();
            SilenceProfileComboBox.Items.Clear();
            // When the profiles folder does not exist, Profiles.CopyDefaultProfiles is called
            // before the folder is listed.
            if (!Directory.Exists(Profiles.ProfilesDirectory))
                Profiles.CopyDefaultProfiles();
            DirectoryInfo d = new DirectoryInfo(Profiles.ProfilesDirectory);

            // Only *.cee files are listed, each shown without its four-character extension, so
            // "Rainbow.cee" appears as "Rainbow". The same name goes into the list box and all
            // three combo boxes, which keeps their item sets identical.
            foreach (var file in d.GetFiles("*.cee"))
            {
                ProfilesListBox.Items.Add(file.Name.Substring(0, file.Name.Length - 4));
                
                IdleProfileComboBox.Items.Add(file.Name.Substring(0, file.Name.Length - 4));
                AudioProfileComboBox.Items.Add(file.Name.Substring(0, file.Name.Length - 4));
                SilenceProfileComboBox.Items.Add(file.Name.Substring(0, file.Name.Length - 4));
            }

            // The saved selections are restored while the flag is still set, so these assignments
            // do not write back into Options.
            IdleProfileComboBox.SelectedValue = Options.Profiles.Idle.Profile;
            AudioProfileComboBox.SelectedValue = Options.Profiles.Audio.Profile;
            SilenceProfileComboBox.SelectedValue = Options.Profiles.Silence.Profile;
            // The flag is cleared only after every list is filled, so later user changes reach
            // Options again.
            IgnoreProfileListBoxUpdate = false;
        }

        private void ProfileNewButton_Click(object sender, RoutedEventArgs e)
        {
            // Any result other than an explicit yes, including closing the dialog (which returns
            // null), keeps the unsaved work.
            if (Profiles.UnsavedChanges)
            {
                var dialog = new CustomYesNoBox(
                    this, StringDB.GetMessage("profileLoseUnsavedChanges"));
                if (dialog.ShowDialog() != true) return;
            }
            // A new profile is an empty layer collection with a localized placeholder name.
            // CurrentProfileIsNew makes the next Save go through Save As, so the placeholder is
            // never written as a file name.
            Layers.Collection.Clear();
            Profiles.CurrentProfile = StringDB.GetMessage("newProfile") + ".cee";
            Profiles.CurrentProfileIsNew = true;
            UpdateCurrentProfileLabel.UpdateLabel(Profiles.CurrentProfile);
        }

        private void ProfileSaveButton_Click(object sender, RoutedEventArgs e)
        {

            // A profile with no layers is refused before any file name is asked for.
            if (Layers.Collection.Count == 0)
            {
                var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileNoLayers"));
                messagebox.ShowDialog();
                return;
            }

            // With no current name, or a new unsaved profile, the work is handed to Save As so the
            // user picks a name. Otherwise the file under the current name is overwritten without
            // asking.
            if (Profiles.CurrentProfile == null)
            {
                ProfileSaveAsButton_Click(sender, e);
                return;
            }
            if (Profiles.CurrentProfileIsNew)
            {
                ProfileSaveAsButton_Click(sender, e);
                return;
            }
            Log.NewMessage(7, "Saving profile: " + Profiles.CurrentProfile);
            Profiles.Save(Profiles.ProfilesDirectory, Profiles.CurrentProfile);
            // The list is refreshed so a newly written file shows up in the list box and combo
            // boxes.
            RefreshProfileList();
        }

        private void ProfileSaveAsButton_Click(object sender, RoutedEventArgs e)
        {
            if (Layers.Collection.Count == 0)
            {
                var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileNoLayers"));
                messagebox.ShowDialog();
                return;
            }

            // input stays empty when the dialog is cancelled or the answer is blank, and in both
            // cases nothing is saved.
            string input = "";
            var dialog = new CustomInputBox(
                this, StringDB.GetMessage("profilesSaveAs"), "");
            if (dialog.ShowDialog() == true)
            {
                input = dialog.Answer;
            }
            if (input != "")
            {
                // The extension is added before validation, so "Party" becomes "Party.cee".
                // FileInfo is built only to check the name: its constructor throws
                // ArgumentException, PathTooLongException or NotSupportedException for names it
                // rejects. Each of these shows a message and stops without saving.
                input += ".cee";
                FileInfo fileinfo = null;
                try
                {
                    fileinfo = new FileInfo(input);
                }
                catch (ArgumentException)
                {
                    var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileArgumentException"));
                    messagebox.ShowDialog();
                    return;
                }
                catch (PathTooLongException)
                {
                    var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profilePathTooLongException"));
                    messagebox.ShowDialog();
                    return;
                }
                catch (NotSupportedException)
                {
                    var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileArgumentException"));
                    messagebox.ShowDialog();
                    return;
                }
                if (fileinfo == null)
                {
                    var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileArgumentException"));
                    messagebox.ShowDialog();
                    return;
                }

                // The directory and file name are joined with no separator added, so
                // ProfilesDirectory must already end with one. An existing file is overwritten
                // only after a yes.
                if (File.Exists(Profiles.ProfilesDirectory + input))
                {
                    var dialog2 = new CustomYesNoBox(
                        this, StringDB.GetMessage("profileAlreadyExists"));
                    if (dialog2.ShowDialog() != true) return;
                }
                Log.NewMessage(7, "Saving profile as: " + input + ".");
                Profiles.Save(Profiles.ProfilesDirectory, input);
                RefreshProfileList();
            }
        }

        private void ProfileLoadButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, nothing happens. The ".cee" that RefreshProfileList stripped
            // for display is added back to form the file name.
            if (ProfilesListBox.SelectedItem == null) return;
            Profiles.Load(Profiles.ProfilesDirectory, ProfilesListBox.SelectedItem + ".cee", this, false);
        }

        private void ProfileBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens in the user's Documents folder, and RestoreDirectory puts the
            // process's current directory back after the dialog closes.
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = "CEE Profiles|*.cee|All Files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() != true) return;
            var path = dialog.FileName;
            // The check is on the last four characters and is case-sensitive: "C:\x\Party.cee"
            // passes, but "Party.CEE" is rejected and logged. Only the single-argument Load
            // overload is used for browsed files.
            if (path.Substring(path.Length - 4, 4) != ".cee")
            {
                Log.NewMessage(3, "Failed to load profile: " + path + ".");
                var messagebox = new CustomMessageBox(this, StringDB.GetMessage("profileWrongExtension"));
                messagebox.ShowDialog();
                return;
            }
            Profiles.Load(path);
        }

        private void ProfileDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (ProfilesListBox.SelectedItem == null) return;

            // The file name is rebuilt from the display name and placed into the confirmation text
            // through the format placeholder.
            var file = ProfilesListBox.SelectedItem + ".cee";
            var dialog = new CustomYesNoBox(
                this, string.Format(StringDB.GetMessage("profileReallyDelete"), file));
            if (dialog.ShowDialog() == true)
            {
                Log.NewMessage(7, $"Deleting profile: {file}.");

                // If the delete fails, the error is logged and the method returns without
                // refreshing, so the list still shows the file.
                try
                {
                    File.Delete(Profiles.ProfilesDirectory + file);
                }
                catch (Exception ex)
                {
                    Log.NewMessage(3, "Failed to delete profile.");
                    Log.NewMessage(3, ex.Message);
                    return;
                }
                Log.NewMessage(7, "Deleted profile.");

                RefreshProfileList();
            }
        }

        /// <summary>
        /// A double-click reuses the load button's logic. Passing nulls works because
        /// ProfileLoadButton_Click only reads the list box selection.
        /// </summary>
        private void profilesListBoxStyle_ItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ProfileLoadButton_Click(null, null);
        }

        private void IdleProfileCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Changes raised before WindowInitialized is set, such as while the window is first
            // filled, are not written to Options.
            if (!WindowInitialized) return;
            Options.Profiles.Idle.Enabled = IdleProfileCheckBox.IsChecked ?? false;
        }
        private void AudioProfileCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The audio and silence profiles cannot both be enabled. Turning one on unchecks the
            // other box, whose own handler then records that profile as disabled.
            if (!WindowInitialized) return;
            Options.Profiles.Audio.Enabled = AudioProfileCheckBox.IsChecked ?? false;
            if (Options.Profiles.Audio.Enabled)
                SilenceProfileCheckBox.IsChecked = false;
        }
        private void SilenceProfileCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Profiles.Silence.Enabled = SilenceProfileCheckBox.IsChecked ?? false;
            if (Options.Profiles.Silence.Enabled)
                AudioProfileCheckBox.IsChecked = false;
        }
        /// <summary>
        /// Any change rewrites all three profile options from all three boxes. A box with no
        /// selection falls back to its first item, so this needs each list to hold at least one
        /// profile.
        /// </summary>
        private void ProfileComboBoxes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!WindowInitialized) return;
            if (IgnoreProfileListBoxUpdate) return;
            if (IdleProfileComboBox.SelectedValue == null)
                Options.Profiles.Idle.Profile =
                    IdleProfileComboBox.Items[0].ToString();
            else
                Options.Profiles.Idle.Profile =
                    IdleProfileComboBox.SelectedValue.ToString();


            if (AudioProfileComboBox.SelectedValue == null)
                Options.Profiles.Audio.Profile =
                    AudioProfileComboBox.Items[0].ToString();
            else
                Options.Profiles.Audio.Profile =
                    AudioProfileComboBox.SelectedValue.ToString();


            if (SilenceProfileComboBox.SelectedValue == null)
                Options.Profiles.Silence.Profile =
                SilenceProfileComboBox.Items[0].ToString();
            else
                Options.Profiles.Silence.Profile =
                    SilenceProfileComboBox.SelectedValue.ToString();
        }
        private void ProfileUpDowns_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!WindowInitialized) return;
            // All four values are copied, whichever control changed. Empty fields fall back to 0
            // for the times and to 1 for the volume threshold.
            Options.Profiles.Idle.Time = IdleTimeUpDown.Value ?? 0;
            Options.Profiles.Audio.Time = AudioTimeUpDown.Value ?? 0;
            Options.Profiles.Silence.Time = SilenceTimeUpDown.Value ?? 0;
            Options.Profiles.VolumeThreshold = VolumeThresholdUpDown.Value ?? 1;
        }

        #endregion ################## EditingGrid Profile #####################

        #region ###################### EditingGrid Settings ####################

        //////////////////////////////////////////////
        /// Simply gets a default audio device (Input may return Video Playback device, not true microphone).
        /// Can be null when no default devices available.
        public MMDevice GetDefaultDevice(DataFlow direction)
        {
            // The lookup asks for the Multimedia role. Any exception is logged and null is
            // returned, and the enumerator is disposed in both cases.
            var enumerator = new MMDeviceEnumerator();
            MMDevice device = null;
            try
            {
                device = enumerator.GetDefaultAudioEndpoint(direction, Role.Multimedia);
            }
            catch (Exception ex)
            {
                Log.NewMessage(3, "Failed to get a default audio device. Direction: " + direction.ToString() + ".");
                Log.NewMessage(3, ex.Message);
            }
            enumerator.Dispose();
            return device;
        }

        //////////////////////////////////////////////
        /// When clicked opens a dialog to locate the CUE path.
        private void CuePathTextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The first filter entry matches either of the two named executables. The chosen path
            // is stored in Options and shown in the text box.
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = "C:\\Program Files (x86)\\Corsair\\Corsair Utility Engine",
                Filter = "CUE / CUE2|CorsairHID.exe; CUE.exe|Executable Files (*.exe)|*.exe|All Files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() != true) return;
            Options.Settings.CuePath = dialog.FileName;
            CuePathTextBox.Text = dialog.FileName;
        }

        //////////////////////////////////////////////
        /// chances the default based on the checkbox.
        private void UseDefaultOutputDevice_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;

            // The device combo box is disabled while the default is in use. If no default render
            // device exists, the box is unchecked again, which re-enters this handler with false
            // and re-enables the combo box.
            Options.Settings.AudioUseDefaultOutput = UseDefaultOutputDevice.IsChecked ?? false;
            AudioOutputDeviceComboBox.IsEnabled = !Options.Settings.AudioUseDefaultOutput;
            if (Options.Settings.AudioUseDefaultOutput)
            {
                if (GetDefaultDevice(DataFlow.Render) == null)
                {
                    UseDefaultOutputDevice.IsChecked = false;
                    return;
                }
                // Selecting the default device's friendly name raises
                // AudioOutputDeviceComboBox_SelectionChanged, which stores the device and requests
                // the switch.
                AudioOutputDeviceComboBox.SelectedValue = GetDefaultDevice(DataFlow.Render).FriendlyName;
            }
        }

        private void AudioOutputDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!WindowInitialized) return;
            if (AudioOutputDeviceComboBox.SelectedValue == null) return;
            Options.Settings.AudioOutputDevice = AudioOutputDeviceComboBox.SelectedValue.ToString();
            // Setting the shared EngineState.State to this string is how these handlers ask for
            // the audio device to be changed.
            EngineState.State = "RequestChangeAudioDevice";
        }

        //////////////////////////////////////////////
        /// Changes the default based on the checkbox.
        private void UseDefaultInputDevice_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.AudioUseDefaultInput = UseDefaultInputDevice.IsChecked ?? false;
            AudioInputDeviceComboBox.IsEnabled = !Options.Settings.AudioUseDefaultInput;
            if (Options.Settings.AudioUseDefaultInput)
            {
                // Same flow as the output handler, but the default capture device is looked up
                // once and reused.
                var def = GetDefaultDevice(DataFlow.Capture);
                if (def == null)
                {
                    UseDefaultInputDevice.IsChecked = false;
                    return;
                }
                AudioInputDeviceComboBox.SelectedValue = def.FriendlyName;
            }
        }

        private void AudioInputDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!WindowInitialized) return;
            if (AudioInputDeviceComboBox.SelectedValue == null) return;
            Options.Settings.AudioInputDevice = AudioInputDeviceComboBox.SelectedValue.ToString();
            EngineState.State = "RequestChangeAudioDevice";
        }

        private void AudioDeviceRadioButtons_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            // The two radio buttons are kept exclusive by hand, and after either branch
            // AudioFromInput and AudioFromOutput are opposites. When neither is checked, for
            // example on the Unchecked event of the button just cleared, the method returns
            // without a second device request.
            if (AudioInputDeviceRadioButton.IsChecked == true)
            {
                Options.Settings.AudioFromInput = AudioInputDeviceRadioButton.IsChecked ?? false;
                Options.Settings.AudioFromOutput = !Options.Settings.AudioFromInput;
                AudioOutputDeviceRadioButton.IsChecked = false;
            }   
            else if (AudioOutputDeviceRadioButton.IsChecked == true)
            {
                Options.Settings.AudioFromOutput = AudioOutputDeviceRadioButton.IsChecked ?? false;
                Options.Settings.AudioFromInput = !Options.Settings.AudioFromOutput;
                AudioInputDeviceRadioButton.IsChecked = false;
            }
            else return;
            EngineState.State = "RequestChangeAudioDevice";
        }

        //////////////////////////////////////////////
        /// Sending changed values to the options.

        private void RenderFpsUpDownUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!WindowInitialized) return;
            // An empty field falls back to 1 frame per second, never 0.
            Options.Settings.RenderFps = RenderFpsUpDown.Value ?? 1;
        }

        private void OutputFpsUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!WindowInitialized) return;
            // Same fallback of 1 for the output rate.
            Options.Settings.OutputFps = OutputFpsUpDown.Value ?? 1;
        }

        //////////////////////////////////////////////
        /// Sending changed values their respective options.
        private void CheckMinimizeToTray_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.MinimizeToTray = CheckMinimizeToTray.IsChecked ?? false;
        }

        private void CheckStartWithWindows_Checked(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            // The value holds the quoted path to Update.exe under the local application data
            // folder, followed by the --processStart argument. The quotes keep a path with spaces
            // as a single argument.
            Options.Settings.StartWithWindows = CheckStartWithWindows.IsChecked ?? false;
            rkApp.SetValue("CorsairEffectsEngine", "\"" + 
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + 
                "\\CorsairEffectsEngine\\Update.exe\" --processStart CorsairEffectsEngine.exe");
        }

        private void CheckStartWithWindows_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            Options.Settings.StartWithWindows = CheckStartWithWindows.IsChecked ?? false;
            // Passing false to DeleteValue means a missing value does not throw.
            rkApp.DeleteValue("CorsairEffectsEngine", false);
        }

        private void CheckStartMinimized_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!WindowInitialized) return;
            // Like the other checkboxes, a null check state is stored as false.
            Options.Settings.StartMinimized = CheckStartMinimized.IsChecked ?? false;
        }

        #endregion ################## EditingGrid Settings ####################
    }
}

/*
 * Holds the program-wide constants and the user's options as static state that the window and the
 * engine share. Load replaces Settings and Profiles with what the XML file holds, and fills any
 * section the file lacks with fresh defaults. Save writes both back through the OptionsFile
 * wrapper, creating the folder first. Neither method throws: a failure goes to the log at level 3,
 * and the options in memory keep the values they had.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CorsairEffectsEngine
{
    /// <summary>
    /// Program-wide constants and the options that the engine and the window share.
    /// </summary>
    public static class CEE
    {
        /// <summary>
        /// The direct protocol's 144 key lights, indexed by HardwareLedId.
        /// </summary>
        public const int ByteArraySize = 144;

        /// <summary>
        /// The user's settings and automatic profile switching, kept as XML in the user's
        /// application-data folder. Colours are stored as text, so the file holds no WPF types.
        /// </summary>
        public static class Options
        {
            /// <summary>
            /// Load replaces these objects rather than filling them in, so any code that kept a
            /// reference to the old object will not see the loaded values.
            /// </summary>
            public static SettingsOptions Settings = new SettingsOptions();
            public static ProfilesOptions Profiles = new ProfilesOptions();

            public static string DataDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CorsairEffectsEngine");

            /// <summary>
            /// This is computed once, when the type is initialised, from DataDirectory (declared
            /// just above it); assigning DataDirectory later does not move FilePath.
            /// </summary>
            public static string FilePath = Path.Combine(DataDirectory, "Options.xml");

            /// <summary>
            /// Reads the options file; a missing or unreadable file leaves the defaults in place.
            /// </summary>
            public static void Load()
            {
                // A missing file is normal on first run, so it returns silently with the defaults;
                // only a file that cannot be read is logged.
                if (!File.Exists(FilePath))
                    return;
                try
                {
                    using (var stream = File.OpenRead(FilePath))
                    {
                        var file = (OptionsFile)new XmlSerializer(typeof(OptionsFile)).Deserialize(stream);
                        // When the XML has no Settings or Profiles element, that field of
                        // OptionsFile stays null, and this replaces it so readers never see null.
                        Settings = file.Settings ?? new SettingsOptions();
                        Profiles = file.Profiles ?? new ProfilesOptions();
                    }
                }
                catch (Exception ex)
                {
                    // Deserialize throws before either assignment runs, so a broken file leaves
                    // both Settings and Profiles as they were.
                    Log.NewMessage(3, "Failed to load the options: " + ex.Message);
                }
            }

            public static void Save()
            {
                try
                {
                    // Creating the folder is needed on the first save, and does nothing when the
                    // folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    using (var stream = File.Create(FilePath))
                        new XmlSerializer(typeof(OptionsFile)).Serialize(stream, new OptionsFile { Settings = Settings, Profiles = Profiles });
                }
                catch (Exception ex)
                {
                    Log.NewMessage(3, "Failed to save the options: " + ex.Message);
                }
            }

            /// <summary>
            /// The wrapper lets both sections share one XML document under a root element named
            /// Options.
            /// </summary>
            [XmlRoot("Options")]
            public class OptionsFile
            {
                public SettingsOptions Settings;
                public ProfilesOptions Profiles;
            }

            /// <summary>
            /// XmlSerializer sets only the members present in the file, so an option missing from
            /// an older file keeps the default given here.
            /// </summary>
            public class SettingsOptions
            {
                public string Language = "English";
                public string AccentColor = "#FF1E90FF";
                public string CuePath = "C:\\Program Files (x86)\\Corsair\\Corsair Utility Engine\\CUE.exe";

                public bool AudioFromOutput = true;
                public bool AudioFromInput = false;
                public bool AudioUseDefaultOutput = true;
                public string AudioOutputDevice = "";
                public bool AudioUseDefaultInput = true;
                public string AudioInputDevice = "";
                public int FftSize = 1024;

                public int RenderFps = 30;
                public int OutputFps = 30;
                public int CpuRefreshRate = 1000;
                public int GpuRefreshRate = 1000;

                public bool MinimizeToTray = true;
                public bool StartWithWindows = false;
                public bool StartMinimized = false;
                public bool DisplayLiveKeyboardPreview = false;
                public bool WarnIfCueIsOpen = true;
                public bool LaunchCueOnExit = false;
                public bool RestoreLightingOnExit = true;
                public bool UseSdk = false;
                public bool Colors16M = true;
                public bool InvertM1 = false;

                public string KeyboardModel = "K70 RGB";
                public string KeyboardLayout = "US";
                public string MouseModel = "";
                public string MousepadModel = "";
                public string MouseSide = "directionRight";

                /// <summary>
                /// Unlike ProfileSwitch.Profile, this default includes the .cee extension.
                /// </summary>
                public string LastUsedProfile = "Default.cee";
            }

            public class ProfilesOptions
            {
                /// <summary>
                /// With the defaults: idle switches after 300 s (5 minutes), silence after 60 s,
                /// and audio after 8 checks of 250 ms (2 seconds).
                /// </summary>
                public ProfileSwitch Idle = new ProfileSwitch { Time = 300 };
                public ProfileSwitch Audio = new ProfileSwitch { Time = 8 };
                public ProfileSwitch Silence = new ProfileSwitch { Time = 60 };
                public int VolumeThreshold = 1;
            }

            /// <summary>
            /// One automatic switch: Time in seconds (the audio switch counts 250 ms checks), and
            /// the profile's name without its extension.
            /// </summary>
            public class ProfileSwitch
            {
                /// <summary>
                /// This defaults to false, so no switch acts until the user enables it.
                /// </summary>
                public bool Enabled;
                public int Time;
                public string Profile = "Default";
            }
        }
    }
}

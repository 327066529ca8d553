/*
 * Round-trips CEE.Options through its XML file at a temporary path, and checks that a truncated
 * file is reported instead of applied. Both tests put back the static option state and log
 * delegate they change and delete their temporary files.
 */
using System.Collections.Generic;
using System.IO;
using CorsairEffectsEngine;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void SavedOptionsLoadBackWithTheChangedValues()
        {
            string savedPath = CEE.Options.FilePath;
            var savedSettings = CEE.Options.Settings;
            var savedProfiles = CEE.Options.Profiles;
            // A random name under the temp folder for Save to write into; finally deletes the
            // folder and all it holds.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                CEE.Options.FilePath = Path.Combine(directory, "Options.xml");
                CEE.Options.Settings = new CEE.Options.SettingsOptions { RenderFps = 60, AccentColor = "#FF112233" };
                CEE.Options.Profiles = new CEE.Options.ProfilesOptions { VolumeThreshold = 7 };
                CEE.Options.Profiles.Idle.Enabled = true;
                CEE.Options.Profiles.Idle.Profile = "Quiet";
                CEE.Options.Save();

                // Fresh default objects replace the saved ones before Load, so the asserts can
                // only pass with values read from the file.
                CEE.Options.Settings = new CEE.Options.SettingsOptions();
                CEE.Options.Profiles = new CEE.Options.ProfilesOptions();
                CEE.Options.Load();

                Assert.Equal(60, CEE.Options.Settings.RenderFps);
                Assert.Equal("#FF112233", CEE.Options.Settings.AccentColor);
                Assert.Equal(7, CEE.Options.Profiles.VolumeThreshold);
                Assert.True(CEE.Options.Profiles.Idle.Enabled);
                Assert.Equal("Quiet", CEE.Options.Profiles.Idle.Profile);
            }
            finally
            {
                CEE.Options.FilePath = savedPath;
                CEE.Options.Settings = savedSettings;
                CEE.Options.Profiles = savedProfiles;
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void AnUnreadableFileLogsAnErrorAndKeepsTheOptionsInPlace()
        {
            string savedPath = CEE.Options.FilePath;
            var savedSettings = CEE.Options.Settings;
            LogDelegate savedDelegate = Log.Delegate;
            // GetTempFileName creates an empty file, which is overwritten below and deleted in
            // finally.
            string path = Path.GetTempFileName();
            var received = new List<int>();
            try
            {
                // The XML stops after its opening tags, so it cannot be parsed.
                File.WriteAllText(path, "<Options><Settings>");
                CEE.Options.FilePath = path;
                var settings = new CEE.Options.SettingsOptions { RenderFps = 45 };
                CEE.Options.Settings = settings;
                Log.Delegate = (severity, text) => received.Add(severity);

                CEE.Options.Load();

                // Load keeps the very same Settings instance and sends exactly one message, at
                // severity 3.
                Assert.Same(settings, CEE.Options.Settings);
                Assert.Equal(new[] { 3 }, received);
            }
            finally
            {
                CEE.Options.FilePath = savedPath;
                CEE.Options.Settings = savedSettings;
                Log.Delegate = savedDelegate;
                File.Delete(path);
            }
        }
    }
}

/*
 * Checks that CopyDefaultProfiles fills the profiles directory with each shipped .cee file, and
 * that a key selection made by name survives a round trip through KeysAsBytes.
 */
using System;
using System.IO;
using System.Linq;
using CorsairEffectsEngine.EngineComponents;
using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Support_Classes;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class ProfilesTests
    {
        [Fact]
        public void CopyDefaultProfilesFillsAnEmptyProfilesDirectoryWithTheShippedProfiles()
        {
            string saved = Profiles.ProfilesDirectory;
            // A GUID-named path with a trailing separator; finally restores ProfilesDirectory and
            // deletes the directory if it was made.
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            try
            {
                Profiles.ProfilesDirectory = directory;
                Profiles.CopyDefaultProfiles();

                var shipped = Directory.GetFiles(Profiles.DefaultProfilesDirectory, "*.cee").Select(Path.GetFileName).ToList();
                Assert.Contains("Default.cee", shipped);
                // Both name lists are sorted, so only the set of names counts, not the order the
                // files are listed in.
                Assert.Equal(shipped.OrderBy(name => name), Directory.GetFiles(directory, "*.cee").Select(Path.GetFileName).OrderBy(name => name));
            }
            finally
            {
                Profiles.ProfilesDirectory = saved;
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void AKeySelectionToggledByNameSurvivesKeysAsBytes()
        {
            var selection = new SelectedKeySettings();
            // Toggling turns Space and Fn off; Fn switches off the RightGui light, and the other
            // 254 lights stay on.
            selection.Toggle("Space");
            selection.Toggle("Fn");

            var loaded = new SelectedKeySettings { KeysAsBytes = selection.KeysAsBytes };

            Assert.False(loaded.Active[(int)HardwareLedId.Space]);
            Assert.False(loaded.Active[(int)HardwareLedId.RightGui]);
            Assert.True(loaded.Active[(int)HardwareLedId.Escape]);
            Assert.Equal(254, loaded.Active.Count(active => active));
        }
    }
}

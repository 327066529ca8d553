/*
 * Feeds hand-built keyboard reports into one KeyboardInput and records each event as "key action",
 * checking that a held key gives one press and one release, that CorsairLedId names map to
 * HardwareLedId, and that a report starting with 0x0E presses nothing.
 */
using System;
using System.Collections.Generic;
using CorsairEffectsEngine.Input;
using CorsairEffectsEngine.Input.Enums;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class InputTests
    {
        /// <summary>
        /// A 64-byte vendor report as HidSharp reads it: report id 0, then the key bitmap.
        /// </summary>
        private static byte[] Report(params CorsairLedId[] keys)
        {
            byte[] report = new byte[65];
            foreach (CorsairLedId key in keys)
            {
                // Key ids count from 1, so id n sets bit n − 1: A, at bit 15, sets byte 1 + 15 / 8
                // = 2 with mask 1 << 7.
                int bit = (int)key - 1;
                report[1 + bit / 8] |= (byte)(1 << (bit % 8));
            }
            return report;
        }

        private static List<string> Decode(params byte[][] reports)
        {
            var events = new List<string>();
            // One reader decodes every report, so it remembers which keys were down; the repeated
            // A report raises nothing.
            var reader = new KeyboardInput();
            reader.RegisterEventHandler((sender, e) => events.Add(e.LedId + " " + e.Action));
            foreach (byte[] report in reports)
                reader.Decode(report, report.Length);
            return events;
        }

        [Fact]
        public void KeyHeldThenLetGoGivesOnePressedThenOneReleasedForThatKeyOnly()
        {
            // A sits at bit 15, the top bit of the bitmap's second byte.
            List<string> events = Decode(Report(CorsairLedId.A), Report(CorsairLedId.A), Report());

            Assert.Equal(new[] { "A Pressed", "A Released" }, events);
        }

        [Fact]
        public void EveryKeyNameParsesToTheLightBelowItsId()
        {
            foreach (CorsairLedId key in Enum.GetValues(typeof(CorsairLedId)))
            {
                HardwareLedId light;
                Assert.True(Enum.TryParse(key.ToString(), out light), key.ToString());
                // The matching light's number is one less than the key's id.
                Assert.Equal((int)key - 1, (int)light);
            }
        }

        [Fact]
        public void CommandReplyOnTheInputChannelPressesNoKey()
        {
            byte[] reply = Report(CorsairLedId.Escape, CorsairLedId.Space);
            reply[0] = 0x0E;

            Assert.Empty(Decode(reply));
        }
    }
}

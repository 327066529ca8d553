/*
 * Checks the shipped device list, how saved model names select devices into the static
 * SelectedDevices slots, and how DeviceOutput packs red, green and blue planes into packets. The
 * selection tests save every Options.Settings and SelectedDevices value they touch and put it back
 * in finally, since other tests read the same static state.
 */
using System;
using System.Linq;
using CorsairEffectsEngine.EngineComponents;
using CorsairEffectsEngine.Input.Enums;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void TheShippedListLoadsAndEveryMatrixFitsItsKeyboard()
        {
            Devices list = DeviceHandler.DeviceList;

            Assert.Contains(list.Keyboards, k => k.Name == "K70 RGB");
            Assert.NotEmpty(list.Mice);
            Assert.NotEmpty(list.Mousepads);
            foreach (DevicesKeyboard keyboard in list.Keyboards)
            {
                // Convert.ToInt32 with base 16 throws on a PID that is not hex, which fails the
                // test.
                Convert.ToInt32(keyboard.PID, 16);
                string[] rows = keyboard.Matrix.Split('\n').Select(r => r.Trim()).Where(r => r.Length > 0).ToArray();
                // Every keyboard's matrix has 7 non-empty rows, except the K95 RGB Platinum, which
                // has 8.
                Assert.Equal(keyboard.Name == "K95 RGB Platinum" ? 8 : 7, rows.Length);
                foreach (string row in rows)
                {
                    byte[] cells = row.Split(',').Select(c => byte.Parse(c.Trim())).ToArray();
                    Assert.Equal(keyboard.Width, cells.Length);
                    // A cell is either 255 or a defined HardwareLedId value; a failure names the
                    // keyboard and the cell.
                    Assert.All(cells, c => Assert.True(c == 255 || Enum.IsDefined(typeof(HardwareLedId), (int)c), keyboard.Name + ": " + c));
                }
            }
        }

        /// <summary>
        /// The volume bars write row 0, columns 0 to 95, which must all be light-bar zones.
        /// </summary>
        [Fact]
        public void ThePlatinumLightBarSpansTheColumnsTheVolumeBarsWrite()
        {
            DevicesKeyboard platinum = DeviceHandler.DeviceList.Keyboards.Single(k => k.Name == "K95 RGB Platinum");
            string topRow = platinum.Matrix.Split('\n').Select(r => r.Trim()).First(r => r.Length > 0);

            byte[] cells = topRow.Split(',').Select(c => byte.Parse(c.Trim())).ToArray();

            // Only the first 96 cells are checked, so the row may be longer.
            Assert.True(cells.Length >= 96);
            Assert.All(cells.Take(96), c => Assert.StartsWith("Led_TopZone", ((HardwareLedId)c).ToString()));
        }

        [Fact]
        public void AChosenKeyboardIsSelectedWithoutAPointerWhenItIsNotPluggedIn()
        {
            var savedSettings = CEE.Options.Settings;
            var savedKeyboard = SelectedDevices.Keyboard;
            var savedLayout = SelectedDevices.KeyboardLayout;
            var savedMouse = SelectedDevices.Mouse;
            var savedMousepad = SelectedDevices.Mousepad;
            try
            {
                // The keyboard and mouse models are in the shipped list; an empty mousepad model
                // selects no mousepad.
                CEE.Options.Settings = new CEE.Options.SettingsOptions
                {
                    KeyboardModel = "K95 RGB", KeyboardLayout = "US", MouseModel = "M65 RGB", MousepadModel = ""
                };
                var handler = new DeviceHandler();
                handler.FindAllDevices();

                // FindAllDevices runs first so selection works from what was found; the models are
                // still expected to be selected, with a null Pointer, when no such device is
                // plugged in.
                handler.GetSelectedDevices();

                ConnectedDevice keyboard = SelectedDevices.Keyboard;
                Assert.Equal("K95 RGB", keyboard.Name);
                Assert.Equal(0x1B11, keyboard.ProductId);
                Assert.Equal(104, keyboard.Width);
                Assert.Equal(7, keyboard.Height);
                // The LED map is Height by Width, 7 rows by 104 columns, and row 1 starts with G1.
                Assert.Equal(new[] { 7, 104 }, new[] { keyboard.Map.LedMatrix.GetLength(0), keyboard.Map.LedMatrix.GetLength(1) });
                Assert.Equal((byte)HardwareLedId.G1, keyboard.Map.LedMatrix[1, 0]);
                Assert.Null(keyboard.Pointer);
                Assert.Equal("US", SelectedDevices.KeyboardLayout);
                Assert.Equal(DeviceType.Mouse, SelectedDevices.Mouse.Type);
                Assert.Null(SelectedDevices.Mouse.Pointer);
                Assert.Null(SelectedDevices.Mousepad);
            }
            finally
            {
                CEE.Options.Settings = savedSettings;
                SelectedDevices.Keyboard = savedKeyboard;
                SelectedDevices.KeyboardLayout = savedLayout;
                SelectedDevices.Mouse = savedMouse;
                SelectedDevices.Mousepad = savedMousepad;
            }
        }

        [Fact]
        public void ModelsMissingFromTheListClearTheSelection()
        {
            var savedSettings = CEE.Options.Settings;
            var savedKeyboard = SelectedDevices.Keyboard;
            var savedLayout = SelectedDevices.KeyboardLayout;
            var savedMouse = SelectedDevices.Mouse;
            try
            {
                // The slots are filled first, so the null asserts prove GetSelectedDevices cleared
                // them rather than never set them.
                SelectedDevices.Keyboard = new ConnectedDevice();
                SelectedDevices.Mouse = new ConnectedDevice();
                CEE.Options.Settings = new CEE.Options.SettingsOptions { KeyboardModel = "K1000", MouseModel = "M1000" };

                new DeviceHandler().GetSelectedDevices();

                Assert.Null(SelectedDevices.Keyboard);
                Assert.Null(SelectedDevices.Mouse);
            }
            finally
            {
                CEE.Options.Settings = savedSettings;
                SelectedDevices.Keyboard = savedKeyboard;
                SelectedDevices.KeyboardLayout = savedLayout;
                SelectedDevices.Mouse = savedMouse;
            }
        }

        [Fact]
        public void InitializingWithoutAKeyboardDoesNothing()
        {
            ConnectedDevice keyboard = null;

            // A null keyboard passed by ref stays null and nothing throws.
            new DeviceHandler().InitializeKeyboard(ref keyboard);

            Assert.Null(keyboard);
        }

        /// <summary>
        /// Two lights a byte, first in the low nibble, 3 bits inverted; the red, green and blue
        /// planes run on across the four packets.
        /// </summary>
        [Fact]
        public void A512ColourFramePacksInvertedNibblesAcrossFourPackets()
        {
            byte[] red = new byte[144], green = new byte[144], blue = new byte[144];
            red[0] = 255;
            green[3] = 255;
            blue[143] = 255;

            // Worked trace: each 144-light plane packs into 72 bytes behind 4-byte headers.
            // red[0]=255 inverts to 0 in the low nibble and red[1]=0 to 7 in the high, giving 0x70
            // at offset 4. Packet 0 carries 60 bytes, so red's last 12 open packet 1 and
            // green[2..3] land at 4 + 12 + 1 = 17 as 0x07. blue[142..143] form byte 215, which
            // after 60 + 60 + 60 sits at 4 + 35 = 39 of packet 3; 60 + 60 + 60 + 36 gives the 216
            // in the last packet.
            byte[][] frame = DeviceOutput.Frame512(red, green, blue);

            Assert.Equal(5, frame.Length);
            Assert.Equal(new byte[] { 0x7F, 0x01, 60, 0x00, 0x70, 0x77 }, frame[0].Take(6));
            Assert.Equal(new byte[] { 0x77, 0x07, 0x77 }, frame[1].Skip(16).Take(3));
            Assert.Equal(new byte[] { 0x7F, 0x04, 36 }, frame[3].Take(3));
            Assert.Equal(0x07, frame[3][39]);
            Assert.Equal(new byte[] { 0x07, 0x27, 0x00, 0x00, 216 }, frame[4].Take(5));
        }

        [Fact]
        public void A24BitFrameSendsEachPlaneAndMarksTheBlueOneAsLast()
        {
            byte[] red = new byte[144], green = new byte[144], blue = new byte[144];
            red[143] = 9;
            blue[0] = 5;

            // Worked trace: each 144-byte plane takes three data packets and a closing packet, so
            // red is packets 0 to 3, green 4 to 7 and blue 8 to 11. The first two carry 120 bytes,
            // so red[143] is 23 into packet 2, after its 4-byte header; blue[0] opens packet 8.
            // The closing packets differ in byte 2 (1 for red, 3 for blue) and byte 4 (2 only on
            // blue's).
            byte[][] frame = DeviceOutput.Frame16M(red, green, blue);

            Assert.Equal(12, frame.Length);
            Assert.Equal(new byte[] { 0x7F, 0x03, 24 }, frame[2].Take(3));
            Assert.Equal(9, frame[2][4 + 23]);
            Assert.Equal(new byte[] { 0x07, 0x28, 0x01, 0x03, 0x01 }, frame[3].Take(5));
            Assert.Equal(5, frame[8][4]);
            Assert.Equal(new byte[] { 0x07, 0x28, 0x03, 0x03, 0x02 }, frame[11].Take(5));
        }
    }
}

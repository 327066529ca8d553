using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Support_Classes;
using HidSharp;
using System;
using System.Collections.Generic;
using System.Threading;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Sends frames to the devices as the vendor's 64-byte HID output reports. A command message
    /// starts with 0x07 and a field number; bulk data goes ahead of its command in numbered 0x7F
    /// packets of up to 60 bytes. The output loop calls this 30 times a second, so each device's
    /// stream stays open between frames, and a missing device or a failed write is logged once
    /// rather than thrown.
    /// </summary>
    public class DeviceOutput
    {
        internal const int MessageLength = 64;
        internal const byte CommandSet = 0x07;
        internal const byte CommandStream = 0x7F;
        /// <summary>
        /// Hardware or software control of the device: in hardware mode it runs its own stored
        /// lighting and ignores the colours sent.
        /// </summary>
        internal const byte FieldSpecialMode = 0x04;
        internal const byte FieldColor9Bit = 0x27;
        internal const byte FieldColor24Bit = 0x28;
        /// <summary>
        /// Mice and the mousepad take all their colours in this one message.
        /// </summary>
        internal const byte FieldPeripheralColor = 0x22;
        internal const byte ModeHardware = 0x01;
        internal const byte ModeSoftware = 0x02;

        /// <summary>
        /// The engine thread (initialising, restoring) and the output thread write to the same
        /// devices; holding this for a whole frame keeps their packets from interleaving, since a
        /// keyboard frame is several reports that only count once the last one arrives.
        /// </summary>
        internal static readonly object WriteLock = new object();

        /// <summary>
        /// Open streams by device path.
        /// </summary>
        private readonly Dictionary<string, HidStream> streams = new Dictionary<string, HidStream>();
        /// <summary>
        /// Devices (by path, or by kind when none is given) whose failure is already in the log;
        /// a success clears the entry so that a later failure is logged again.
        /// </summary>
        private readonly HashSet<string> reportedFailures = new HashSet<string>();

        /// <summary>
        /// The mousepad shows its own stored lighting until it is put under software control.
        /// </summary>
        public void InitializeMousepad(HidDevice mousepad)
        {
            Send(mousepad, "mousepad", null, SpecialMode(ModeSoftware));
        }

        /// <summary>
        /// 512-colour frame: 3 bits a channel, two lights a byte with the first light in the low
        /// nibble, each value inverted (7 is off, 0 is full). The red, green and blue planes
        /// (72 bytes each) follow one another over four stream packets, then one command shows
        /// them.
        /// </summary>
        public void UpdateKeyboard(HidDevice keyboard, KeyData[] keys)
        {
            byte[] red, green, blue;
            GetChannels(keys, out red, out green, out blue);
            Send(keyboard, "keyboard", null, Frame512(red, green, blue));
            KeyboardPreview.Update(keys);
        }

        /// <summary>
        /// 24-bit frame: one full byte a channel, each colour plane sent on its own.
        /// </summary>
        public void UpdateKeyboard16M(HidDevice keyboard, KeyData[] keys)
        {
            byte[] red, green, blue;
            GetChannels(keys, out red, out green, out blue);
            Send(keyboard, "keyboard", null, Frame16M(red, green, blue));
            KeyboardPreview.Update(keys);
        }

        /// <summary>
        /// One message holds every light: its zone number (from 1), then red, green and blue. The
        /// mouse is put under software control whenever its stream is opened, because nothing
        /// else does that for it and a replugged mouse starts in hardware mode again.
        /// </summary>
        public void UpdateMouse(HidDevice mouse, KeyData[] lights)
        {
            byte[] message = Message(CommandSet, FieldPeripheralColor, (byte)lights.Length, 0x01);
            for (int i = 0; i < lights.Length; i++)
            {
                message[4 + i * 4] = (byte)(i + 1);
                message[5 + i * 4] = lights[i].KeyColor.R;
                message[6 + i * 4] = lights[i].KeyColor.G;
                message[7 + i * 4] = lights[i].KeyColor.B;
            }
            Send(mouse, "mouse", SpecialMode(ModeSoftware), message);
        }

        /// <summary>
        /// Same command as the mouse's, but the lights are plain red, green, blue triples in
        /// order, with no zone numbers.
        /// </summary>
        public void UpdateMousepad(HidDevice mousepad, KeyData[] lights)
        {
            byte[] message = Message(CommandSet, FieldPeripheralColor, (byte)lights.Length, 0x00);
            for (int i = 0; i < lights.Length; i++)
            {
                message[4 + i * 3] = lights[i].KeyColor.R;
                message[5 + i * 3] = lights[i].KeyColor.G;
                message[6 + i * 3] = lights[i].KeyColor.B;
            }
            Send(mousepad, "mousepad", null, message);
        }

        /// <summary>
        /// The keyboard does not always take the switch back to hardware mode the first time, so
        /// it is sent twice, a short while apart.
        /// </summary>
        public void RestoreKeyboard(HidDevice keyboard)
        {
            if (Send(keyboard, "keyboard", null, SpecialMode(ModeHardware)))
            {
                Thread.Sleep(30);
                Send(keyboard, "keyboard", null, SpecialMode(ModeHardware));
            }
            Close(keyboard);
        }

        public void RestoreMouse(HidDevice mouse)
        {
            Send(mouse, "mouse", null, SpecialMode(ModeHardware));
            Close(mouse);
        }

        public void RestoreMousepad(HidDevice mousepad)
        {
            Send(mousepad, "mousepad", null, SpecialMode(ModeHardware));
            Close(mousepad);
        }

        /// <summary>
        /// Splits the keyboard frame (indexed by HardwareLedId) into colour planes. With the
        /// InvertM1 option on, the M1 key's colour is sent inverted (255 minus each channel).
        /// </summary>
        private static void GetChannels(KeyData[] keys, out byte[] red, out byte[] green, out byte[] blue)
        {
            red = new byte[CEE.ByteArraySize];
            green = new byte[CEE.ByteArraySize];
            blue = new byte[CEE.ByteArraySize];
            for (int i = 0; i < CEE.ByteArraySize; i++)
            {
                red[i] = keys[i].KeyColor.R;
                green[i] = keys[i].KeyColor.G;
                blue[i] = keys[i].KeyColor.B;
            }
            if (CEE.Options.Settings.InvertM1)
            {
                int m1 = (int)HardwareLedId.M1;
                red[m1] = (byte)(255 - red[m1]);
                green[m1] = (byte)(255 - green[m1]);
                blue[m1] = (byte)(255 - blue[m1]);
            }
        }

        internal static byte[][] Frame512(byte[] red, byte[] green, byte[] blue)
        {
            int planeLength = CEE.ByteArraySize / 2;
            byte[] packed = new byte[planeLength * 3];
            for (int i = 0; i < CEE.ByteArraySize; i += 2)
            {
                packed[i / 2] = PackPair(red[i], red[i + 1]);
                packed[planeLength + i / 2] = PackPair(green[i], green[i + 1]);
                packed[planeLength * 2 + i / 2] = PackPair(blue[i], blue[i + 1]);
            }
            return new[]
            {
                StreamPacket(1, packed, 0, 60),
                StreamPacket(2, packed, 60, 60),
                StreamPacket(3, packed, 120, 60),
                StreamPacket(4, packed, 180, 36),
                Message(CommandSet, FieldColor9Bit, 0x00, 0x00, (byte)packed.Length)
            };
        }

        private static byte PackPair(byte first, byte second)
        {
            return (byte)(((7 - (second >> 5)) << 4) | (7 - (first >> 5)));
        }

        /// <summary>
        /// Each plane's command names its colour (1 red, 2 green, 3 blue); the last byte is 2 on
        /// the blue one only, which tells the keyboard the frame is complete.
        /// </summary>
        internal static byte[][] Frame16M(byte[] red, byte[] green, byte[] blue)
        {
            byte[][] planes = { red, green, blue };
            byte[][] messages = new byte[planes.Length * 4][];
            for (int p = 0; p < planes.Length; p++)
            {
                byte colour = (byte)(p + 1);
                messages[p * 4] = StreamPacket(1, planes[p], 0, 60);
                messages[p * 4 + 1] = StreamPacket(2, planes[p], 60, 60);
                messages[p * 4 + 2] = StreamPacket(3, planes[p], 120, CEE.ByteArraySize - 120);
                messages[p * 4 + 3] = Message(CommandSet, FieldColor24Bit, colour, 0x03, (byte)(p == planes.Length - 1 ? 0x02 : 0x01));
            }
            return messages;
        }

        internal static byte[] SpecialMode(byte mode)
        {
            return Message(CommandSet, FieldSpecialMode, mode);
        }

        /// <summary>
        /// A 64-byte message beginning with the given bytes, the rest zero.
        /// </summary>
        internal static byte[] Message(params byte[] start)
        {
            byte[] message = new byte[MessageLength];
            Array.Copy(start, message, start.Length);
            return message;
        }

        private static byte[] StreamPacket(byte number, byte[] data, int offset, int count)
        {
            byte[] message = Message(CommandStream, number, (byte)count, 0x00);
            Array.Copy(data, offset, message, 4, count);
            return message;
        }

        /// <summary>
        /// Writes one message as an output report: report id 0, then the message, padded to the
        /// device's own report length when that is longer.
        /// </summary>
        internal static void WriteMessage(HidStream stream, byte[] message)
        {
            byte[] report = new byte[Math.Max(MessageLength + 1, stream.Device.GetMaxOutputReportLength())];
            Array.Copy(message, 0, report, 1, message.Length);
            stream.Write(report);
        }

        /// <summary>
        /// Writes the messages in order, opening the device's stream first if needed (and then
        /// writing onOpen ahead of them). A failed write closes the stream so the next frame opens
        /// it afresh, which is also how a replugged device is picked up again.
        /// </summary>
        private bool Send(HidDevice device, string kind, byte[] onOpen, params byte[][] messages)
        {
            lock (WriteLock)
            {
                if (device == null)
                {
                    ReportOnce(kind, "No " + kind + " is connected; its lighting is not sent.");
                    return false;
                }

                try
                {
                    HidStream stream;
                    if (!streams.TryGetValue(device.DevicePath, out stream))
                    {
                        stream = device.Open();
                        streams[device.DevicePath] = stream;
                        if (onOpen != null)
                            WriteMessage(stream, onOpen);
                    }
                    foreach (byte[] message in messages)
                        WriteMessage(stream, message);
                }
                catch (Exception ex)
                {
                    Close(device);
                    ReportOnce(device.DevicePath, "Could not send the lighting to the " + kind + ": " + ex.Message);
                    return false;
                }

                reportedFailures.Remove(kind);
                reportedFailures.Remove(device.DevicePath);
                return true;
            }
        }

        private void ReportOnce(string key, string text)
        {
            if (reportedFailures.Add(key))
                Log.NewMessage(LogType.Warning, text);
        }

        private void Close(HidDevice device)
        {
            if (device == null)
                return;
            lock (WriteLock)
            {
                HidStream stream;
                if (streams.TryGetValue(device.DevicePath, out stream))
                {
                    streams.Remove(device.DevicePath);
                    stream.Dispose();
                }
            }
        }
    }
}

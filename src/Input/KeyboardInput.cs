using System;
using System.IO;
using System.Threading;
using CorsairEffectsEngine.EngineComponents;
using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Input.EventArgs;
using HidSharp;

namespace CorsairEffectsEngine.Input
{
    /// <summary>
    /// Reads the selected keyboard's vendor input reports on its own thread and turns each change
    /// of a key's state into one Pressed or Released event. The keyboard only sends those reports
    /// once it has been told to, so Start does that first.
    /// </summary>
    internal class KeyboardInput : IDeviceInput
    {
        /// <summary>
        /// Byte 0 of every report read is its report id; the key bitmap follows it.
        /// </summary>
        private const int BitmapOffset = 1;

        /// <summary>
        /// On firmware that sends the key bitmap on the lighting interface, the keyboard's answers
        /// to read commands arrive there too, and they start with 0x0E instead of a bitmap.
        /// </summary>
        private const byte CommandReplyId = 0x0E;

        /// <summary>
        /// The vendor's reports are 64 bytes, far longer than the keyboard's standard HID reports,
        /// which tells its vendor interfaces apart from the others.
        /// </summary>
        private const int VendorReportLength = 64;

        /// <summary>
        /// Short enough that the read loop notices Engine.ExitInputLoop soon after a stop request
        /// while no key is touched.
        /// </summary>
        private const int ReadTimeoutMs = 500;

        /// <summary>
        /// Per key: 0x80 keeps its standard HID input, so typing still works, and 0x40 adds it to
        /// the vendor bitmap.
        /// </summary>
        private const byte HidAndVendorInput = 0xC0;

        /// <summary>
        /// A key input packet holds a 4-byte header and up to 30 (key, mode) pairs.
        /// </summary>
        private const int PairsPerPacket = 30;

        private readonly InputBitMask[] masks;

        /// <summary>
        /// Each key's state in the previous report, parallel to masks, so that only changes raise
        /// events.
        /// </summary>
        private readonly bool[] pressed;

        private event EventHandler<OnInputEventArgs> Input;

        internal event EventHandler<RawDataReceivedEventArgs> RawDataReceived;

        public KeyboardInput()
        {
            CorsairLedId[] ids = (CorsairLedId[])Enum.GetValues(typeof(CorsairLedId));
            masks = new InputBitMask[ids.Length];
            for (int i = 0; i < ids.Length; i++)
                masks[i] = new InputBitMask(ids[i]);
            pressed = new bool[masks.Length];
        }

        public void RegisterEventHandler(EventHandler<OnInputEventArgs> eventHandler)
        {
            Input += eventHandler;
        }

        public void UnregisterEventHandler(EventHandler<OnInputEventArgs> eventHandler)
        {
            Input -= eventHandler;
        }

        /// <summary>
        /// Without a plugged-in keyboard no reader runs; the engine carries on without key input,
        /// so this only logs a warning.
        /// </summary>
        public void Start(ConnectedDevice keyboard)
        {
            if (keyboard == null || keyboard.Pointer == null)
            {
                Log.NewMessage(LogType.Warning, "logInputNoKeyboard");
                return;
            }

            HidDevice inputDevice = FindInputInterface(keyboard.Pointer);
            HidStream stream;
            if (!inputDevice.TryOpen(out stream))
            {
                Log.NewMessage(LogType.Warning, "logInputOpenFailed");
                return;
            }
            stream.ReadTimeout = ReadTimeoutMs;

            try
            {
                bool selected;
                // The output thread may be sending a frame of several reports to the same device.
                lock (DeviceOutput.WriteLock)
                    selected = SelectVendorInput(keyboard.Pointer);
                if (!selected)
                {
                    stream.Dispose();
                    Log.NewMessage(LogType.Warning, "logInputOpenFailed");
                    return;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException)
            {
                // The keyboard went away between being found and being set up.
                stream.Dispose();
                Log.NewMessage(LogType.Warning, "logInputKeyboardLost");
                return;
            }

            Thread thread = new Thread(() => ReadLoop(inputDevice, stream));
            thread.IsBackground = true;
            thread.Name = "Keyboard input";
            thread.Start();
        }

        /// <summary>
        /// Compares every key's bit with its state in the previous report and raises one event per
        /// key that changed. Bits at or past count read as released.
        /// </summary>
        internal void Decode(byte[] data, int count)
        {
            if (count > 0 && data[0] == CommandReplyId)
                return;

            for (int i = 0; i < masks.Length; i++)
            {
                bool isSet = BitmapOffset + masks[i].ContainingByte < count && masks[i].IsSet(data, BitmapOffset);
                if (isSet == pressed[i])
                    continue;

                pressed[i] = isSet;
                Input?.Invoke(this, new OnInputEventArgs(masks[i].LedId, isSet ? InputAction.Pressed : InputAction.Released));
            }
        }

        /// <summary>
        /// The buffer is reused for every report, so RawDataReceived listeners must copy what they
        /// keep. The loop ends on the engine's stop request or when the keyboard is unplugged.
        /// </summary>
        private void ReadLoop(HidDevice device, HidStream stream)
        {
            byte[] buffer = new byte[device.GetMaxInputReportLength()];
            using (stream)
            {
                while (!Engine.ExitInputLoop)
                {
                    int count;
                    try
                    {
                        count = stream.Read(buffer, 0, buffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    catch (IOException)
                    {
                        Log.NewMessage(LogType.Warning, "logInputKeyboardLost");
                        return;
                    }

                    RawDataReceived?.Invoke(this, new RawDataReceivedEventArgs(device, buffer, count));
                    Decode(buffer, count);
                }
            }
        }

        /// <summary>
        /// Firmware that gives the key bitmap its own interface shows two vendor interfaces, the
        /// lighting one and the input one; older firmware sends the bitmap on the lighting
        /// interface itself, which is then the only one.
        /// </summary>
        private static HidDevice FindInputInterface(HidDevice lighting)
        {
            foreach (HidDevice device in DeviceList.Local.GetHidDevices(lighting.VendorID, lighting.ProductID))
            {
                if (device.DevicePath != lighting.DevicePath && device.GetMaxInputReportLength() >= VendorReportLength)
                    return device;
            }
            return lighting;
        }

        /// <summary>
        /// Gives every one of the 144 key positions both standard and vendor input (command 0x07
        /// 0x40, 30 keys a packet), then commits the selection (0x07 0x05). Until then the keyboard
        /// sends its keys as standard HID input only.
        /// </summary>
        private static bool SelectVendorInput(HidDevice lighting)
        {
            HidStream stream;
            if (!lighting.TryOpen(out stream))
                return false;

            using (stream)
            {
                int key = 0;
                while (key < CEE.ByteArraySize)
                {
                    byte[] message = DeviceOutput.Message(DeviceOutput.CommandSet, 0x40);
                    int pair = 0;
                    for (; pair < PairsPerPacket && key < CEE.ByteArraySize; pair++, key++)
                    {
                        message[4 + pair * 2] = (byte)key;
                        message[5 + pair * 2] = HidAndVendorInput;
                    }
                    message[2] = (byte)pair;
                    DeviceOutput.WriteMessage(stream, message);
                }

                DeviceOutput.WriteMessage(stream, DeviceOutput.Message(DeviceOutput.CommandSet, 0x05, 0x02, 0x00, 0x03));
            }
            return true;
        }
    }
}

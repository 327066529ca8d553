using HidSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Knows the supported models (the shipped device list), which devices of the vendor are
    /// plugged in, and turns the models chosen in the options into SelectedDevices.
    /// </summary>
    public class DeviceHandler
    {
        public const int VendorId = 0x1B1C;

        /// <summary>
        /// "None" keeps the engine waiting with no keyboard to render; "US" is the layout the
        /// device list's matrices are drawn for.
        /// </summary>
        public static readonly string[] KeyboardLayouts = { "None", "US" };

        private static Devices deviceList;

        /// <summary>
        /// The shipped list of models, read on first use. The window fills its model lists from
        /// it before the engine starts, so it cannot wait for a device scan.
        /// </summary>
        public static Devices DeviceList
        {
            get
            {
                if (deviceList == null)
                    deviceList = LoadDeviceList(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Devices.xml"));
                return deviceList;
            }
        }

        /// <summary>
        /// Every HID interface of the vendor found by the last scan; one device shows several
        /// interfaces, and only one of them takes lighting reports. Shared by all handlers, so a
        /// selection made from the window finds the devices the engine's scan found.
        /// </summary>
        private static List<HidDevice> connectedDevices = new List<HidDevice>();

        /// <summary>
        /// A missing or broken list is logged and gives an empty list, so the window still opens
        /// and the engine waits for a keyboard instead of failing.
        /// </summary>
        private static Devices LoadDeviceList(string path)
        {
            try
            {
                using (FileStream stream = File.OpenRead(path))
                    return (Devices)new XmlSerializer(typeof(Devices)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                Log.NewMessage(LogType.Error, "Could not read the device list " + path + ": " + ex.Message);
                return new Devices
                {
                    Keyboards = new List<DevicesKeyboard>(),
                    Mice = new List<DevicesMouse>(),
                    Mousepads = new List<DevicesMousepad>()
                };
            }
        }

        public void FindAllDevices()
        {
            try
            {
                connectedDevices = global::HidSharp.DeviceList.Local.GetHidDevices(VendorId).ToList();
            }
            catch (Exception ex)
            {
                connectedDevices = new List<HidDevice>();
                Log.NewMessage(LogType.Error, "Could not list the USB devices: " + ex.Message);
                return;
            }

            List<int> products = connectedDevices.Select(d => d.ProductID).Distinct().ToList();
            if (products.Count == 0)
                Log.NewMessage(LogType.Information, "No devices of vendor 0x1B1C are connected.");
            foreach (int product in products)
                Log.NewMessage(LogType.Information, "Found device 0x" + product.ToString("X4") + ": " + (ModelName(product) ?? "not a supported model") + ".");
        }

        /// <summary>
        /// The keyboard is set whenever its model is listed, plugged in or not, since every layer
        /// takes its size from it. The mouse and mousepad stay null without a listed model.
        /// </summary>
        public void GetSelectedDevices()
        {
            CEE.Options.SettingsOptions settings = CEE.Options.Settings;
            SelectedDevices.KeyboardLayout = settings.KeyboardLayout;

            DevicesKeyboard keyboard = DeviceList.Keyboards.Find(k => k.Name == settings.KeyboardModel);
            if (keyboard == null)
                SelectedDevices.Keyboard = null;
            else
            {
                ConnectedDevice device = NewDevice(keyboard.Name, DeviceType.Keyboard, keyboard.PID);
                device.Map = new DeviceMap { LedMatrix = ParseMatrix(keyboard.Matrix, keyboard.Width) };
                device.Width = keyboard.Width;
                device.Height = device.Map.LedMatrix.GetLength(0);
                SelectedDevices.Keyboard = device;
            }

            DevicesMouse mouse = DeviceList.Mice.Find(m => m.Name == settings.MouseModel);
            SelectedDevices.Mouse = mouse == null ? null : NewDevice(mouse.Name, DeviceType.Mouse, mouse.PID);

            DevicesMousepad mousepad = DeviceList.Mousepads.Find(m => m.Name == settings.MousepadModel);
            SelectedDevices.Mousepad = mousepad == null ? null : NewDevice(mousepad.Name, DeviceType.Mousepad, mousepad.PID);
        }

        /// <summary>
        /// Until the keyboard is switched to software control it runs its own stored lighting and
        /// ignores the frames sent; the switch also hands its brightness, Windows lock and G/M
        /// keys over to the program. (The key input reader selects which reports the keys send.)
        /// </summary>
        public void InitializeKeyboard(ref ConnectedDevice keyboard)
        {
            if (keyboard == null || keyboard.Pointer == null)
            {
                Log.NewMessage(LogType.Information, "No keyboard is connected to take under software control.");
                return;
            }

            lock (DeviceOutput.WriteLock)
            {
                try
                {
                    using (HidStream stream = keyboard.Pointer.Open())
                        DeviceOutput.WriteMessage(stream, DeviceOutput.SpecialMode(DeviceOutput.ModeSoftware));
                }
                catch (Exception ex)
                {
                    Log.NewMessage(LogType.Error, "Could not take the " + keyboard.Name + " under software control: " + ex.Message);
                    return;
                }
            }
            Log.NewMessage(LogType.Information, "The " + keyboard.Name + " is under software control.");
        }

        /// <summary>
        /// Pointer is the interface of that product that takes the 64-byte output reports (report
        /// id included, 65 bytes); the device's other interfaces are for its keys and take none or
        /// tiny ones.
        /// </summary>
        private ConnectedDevice NewDevice(string name, DeviceType type, string pid)
        {
            int productId = Convert.ToInt32(pid, 16);
            return new ConnectedDevice
            {
                Name = name,
                Type = type,
                ProductId = productId,
                Pointer = connectedDevices.FirstOrDefault(d => d.ProductID == productId && d.GetMaxOutputReportLength() > DeviceOutput.MessageLength)
            };
        }

        /// <summary>
        /// One matrix row per non-empty line, cells separated by commas.
        /// </summary>
        private static byte[,] ParseMatrix(string text, int width)
        {
            string[] rows = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => r.Trim()).Where(r => r.Length > 0).ToArray();
            byte[,] matrix = new byte[rows.Length, width];
            for (int r = 0; r < rows.Length; r++)
            {
                string[] cells = rows[r].Split(',');
                for (int c = 0; c < cells.Length; c++)
                    matrix[r, c] = byte.Parse(cells[c].Trim());
            }
            return matrix;
        }

        private static string ModelName(int productId)
        {
            IEnumerable<KeyValuePair<string, string>> models = DeviceList.Keyboards.Select(k => new KeyValuePair<string, string>(k.Name, k.PID))
                .Concat(DeviceList.Mice.Select(m => new KeyValuePair<string, string>(m.Name, m.PID)))
                .Concat(DeviceList.Mousepads.Select(m => new KeyValuePair<string, string>(m.Name, m.PID)));
            foreach (KeyValuePair<string, string> model in models)
            {
                if (Convert.ToInt32(model.Value, 16) == productId)
                    return model.Key;
            }
            return null;
        }
    }
}

using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Support_Classes;
using CUE.NET;
using CUE.NET.Devices.Generic;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using SdkLedId = CUE.NET.Devices.Generic.Enums.CorsairLedId;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// SDK mode: the keyboard frame goes through the vendor's SDK (and its host program) instead
    /// of straight to the device, for when that program must keep the device.
    /// </summary>
    public class SdkOutput
    {
        /// <summary>
        /// Each frame index (a HardwareLedId value) paired with the SDK light of the same name.
        /// Every name of an id is tried, so an id with two names (RightGui and Fn, for one) reaches
        /// whichever of the two lights the keyboard has.
        /// </summary>
        private static readonly List<KeyValuePair<int, SdkLedId>> LedMap = BuildLedMap();

        private static List<KeyValuePair<int, SdkLedId>> BuildLedMap()
        {
            List<KeyValuePair<int, SdkLedId>> map = new List<KeyValuePair<int, SdkLedId>>();
            foreach (string name in Enum.GetNames(typeof(HardwareLedId)))
            {
                int id = (int)Enum.Parse(typeof(HardwareLedId), name);
                SdkLedId sdkId;
                if (id < CEE.ByteArraySize && Enum.TryParse(name, out sdkId))
                    map.Add(new KeyValuePair<int, SdkLedId>(id, sdkId));
            }
            return map;
        }

        public bool InitializeSdk()
        {
            try
            {
                CueSDK.Initialize();
                if (CueSDK.KeyboardSDK == null)
                {
                    Log.NewMessage(LogType.Warning, "The SDK found no keyboard.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.NewMessage(LogType.Error, "The SDK could not be initialized: " + ex.Message);
                return false;
            }
            Log.NewMessage(LogType.Information, "The SDK is initialized.");
            return true;
        }

        /// <summary>
        /// Lights the keyboard lacks come back as null from the SDK and are skipped.
        /// </summary>
        public void UpdateKeyboard(KeyData[] keys)
        {
            CorsairKeyboard keyboard = CueSDK.KeyboardSDK;
            foreach (KeyValuePair<int, SdkLedId> pair in LedMap)
            {
                CorsairLed led = keyboard[pair.Value];
                if (led == null)
                    continue;
                Color color = keys[pair.Key].KeyColor;
                led.Color = new CorsairColor(color.R, color.G, color.B);
            }
            keyboard.Update();
            KeyboardPreview.Update(keys);
        }
    }
}

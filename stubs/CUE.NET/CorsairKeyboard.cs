// A stand-in for the vendor SDK wrapper, written for this project: no host program is reached and
// no device output is made; the keyboard only holds the colours it is given.
using System;
using System.Collections.Generic;
using CUE.NET.Devices.Generic.Enums;

namespace CUE.NET.Devices.Generic
{
    /// <summary>
    /// A keyboard with one light per LED id; the caller sets colours on the lights, then calls
    /// Update to send them.
    /// </summary>
    public class CorsairKeyboard
    {
        private readonly Dictionary<CorsairLedId, CorsairLed> leds = new Dictionary<CorsairLedId, CorsairLed>();

        public CorsairKeyboard()
        {
            foreach (CorsairLedId id in Enum.GetValues(typeof(CorsairLedId)))
                leds[id] = new CorsairLed();
        }

        public CorsairLed this[CorsairLedId id]
        {
            get { return leds[id]; }
        }

        /// <summary>
        /// The real wrapper sends the changed colours to the host program here. There is no host
        /// program behind this stand-in, so the colours simply stay on the lights.
        /// </summary>
        public void Update()
        {
        }
    }

    public class CorsairLed
    {
        public CorsairColor Color { get; set; }
    }

    public class CorsairColor
    {
        public CorsairColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }
    }
}

/*
 * A Layer groups the settings of every effect with per-device light surfaces, and
 * KeyboardLightsClass is the surface effects draw on. Drawing calls write brightness into a byte
 * Mask, colours live in Canvas, and Colorize merges the two into Rendered, which GetPixel reads.
 * Key selection comes from SelectedKeySettings.Active, looked up through the keyboard LED matrix,
 * so unselected keys render transparent. Timed effects go through SpectroPixel or ReactivePixel,
 * whose SetNew starts a fade and whose values a ...ToMask call copies into Mask before Colorize.
 * The settings classes hold defaults and offer ShallowCopy so an edited copy leaves the original
 * alone.
 */
using CorsairEffectsEngine.Input.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Class allows use of three color layers.
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// Built with this layer as parent, so its drawing methods read this layer's
        /// SelectedKeySettings and SpectroSettings at call time; replacing those objects takes
        /// effect on the next draw.
        /// </summary>
        public KeyboardLightsClass Keyboard;
        public PeripheralLightsClass Mouse;
        public PeripheralLightsClass Mousepad;


        public bool UseGlobalAnimationTimer;

        public string Name { get; set; }
        /// <summary>
        /// Doubles as the StringDB message key that UpdateName looks up.
        /// </summary>
        public string ID { get; set; }

        //////////////////////////Settings//////////////////////////

        public ColorSettings Colors;
        public ColorTimer ColorTimer;
        public MaskTimer MaskTimer;

        public SpectroSettings SpectroSettings;
        public RandomLightsSettings RandomLightsSettings;
        public SwipeSettings SwipeSettings;
        public CpuUsageSettings CpuUsageSettings;
        public ReactiveSettings ReactiveSettings;
        public StaticLightsSettings StaticLightsSettings;
        public SelectedKeySettings SelectedKeySettings;
        
        /// <summary>
        /// Settings objects are created before the keyboard surface, and the surface takes its
        /// Width and Height from SelectedDevices.Keyboard at this moment, so its arrays keep that
        /// size even if another keyboard is selected later.
        /// </summary>
        public Layer(string id, string name)
        {
            this.Name = name;
            this.ID = id;
            this.UseGlobalAnimationTimer = true;

            //Initialize all settings of all type.
            this.Colors = new ColorSettings();
            this.ColorTimer = new ColorTimer();
            this.MaskTimer = new MaskTimer();
            this.SpectroSettings = new SpectroSettings();
            this.RandomLightsSettings = new RandomLightsSettings();
            this.SwipeSettings = new SwipeSettings();
            this.CpuUsageSettings = new CpuUsageSettings();
            this.ReactiveSettings = new ReactiveSettings();
            this.StaticLightsSettings = new StaticLightsSettings();
            this.SelectedKeySettings = new SelectedKeySettings();

            //This section manages devices for which the layer is active.
            this.Keyboard = new KeyboardLightsClass(this);
            this.Mouse = new PeripheralLightsClass(5);
            this.Mousepad = new PeripheralLightsClass(15);
        }

        public void UpdateName(string colorID)
        {
            // Rebuilds the display name from two localised strings, the layer ID's message and the
            // colour ID's message, joined by a spaced dash; the previous Name is discarded.
            this.Name = StringDB.GetMessage(this.ID) + " - " + StringDB.GetMessage(colorID);
        }
    }

    /// <summary>
    /// Coordinate is used to draw shapes on 2d canvases.
    /// </summary>
    public class Coordinate
    {
        public int X;   //Used to access arrays
        public int Y;   //Used to access arrays
        public double dX;   //Raw value for more precise rendering 
        public double dY;   //Raw value for more precise rendering
        
        public Coordinate(int x, int y)
        {
            this.X = x;
            this.Y = y;
            this.dX = x;
            this.dY = y;
        }
        public Coordinate(double x, double y)
        {
            // Casting truncates toward zero, so (2.7, -0.5) gives X 2 and Y 0, while dX and dY
            // keep the exact values.
            this.X = (int)x;
            this.Y = (int)y;
            this.dX = x;
            this.dY = y;
        }
    }

    /// <summary>
    /// Holds one parameter object per colour effect; SelectedEffect is a string key that this class
    /// leaves null.
    /// </summary>
    public class ColorSettings
    {
        public string SelectedEffect;

        public CSSolid Solid = new CSSolid();
        public CSBreathe Breathe = new CSBreathe();
        public CSSpectrumCycle SpectrumCycle = new CSSpectrumCycle();
        public CSGradient Gradient = new CSGradient();
        public CSRainbow Rainbow = new CSRainbow();
        public CSDefinedRows DefinedRows = new CSDefinedRows();
        public CSCpuUsage CpuUsage = new CSCpuUsage();
        public CSGpuUsage GpuUsage = new CSGpuUsage();
        public CSWindowsAccent WindowsAccent = new CSWindowsAccent();

        public ColorSettings()
        {

        }

        /// <summary>
        /// MemberwiseClone copies SelectedEffect and the references, then each of the nine nested
        /// settings objects is swapped for its own clone, so the copy and the original share none
        /// of them.
        /// </summary>
        public ColorSettings ShallowCopy()
        {
            ColorSettings newSettings = new ColorSettings();
            ColorSettings copySettings = (ColorSettings)this.MemberwiseClone(); //Base copy
            copySettings.Solid = Solid.ShallowCopy();
            copySettings.Breathe = Breathe.ShallowCopy();
            copySettings.SpectrumCycle = SpectrumCycle.ShallowCopy();
            copySettings.Gradient = Gradient.ShallowCopy();
            copySettings.Rainbow = Rainbow.ShallowCopy();
            copySettings.DefinedRows = DefinedRows.ShallowCopy();
            copySettings.CpuUsage = CpuUsage.ShallowCopy();
            copySettings.WindowsAccent = WindowsAccent.ShallowCopy();
            copySettings.GpuUsage = GpuUsage.ShallowCopy();
            return copySettings;
        }

        public class CSSolid
        {
            public Color Color { get; set; }

            public CSSolid ShallowCopy()
            {
                // Color is a value type, so the member-wise clone already holds an independent
                // colour; the other nested ShallowCopy methods rely on the same fact for their
                // Color, number and bool members.
                CSSolid newSettings = (CSSolid)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSBreathe
        {
            public Color Color1 { get; set; }
            public int Color1Time { get; set; }
            public int TransitionTime { get; set; }
            public Color Color2 { get; set; }
            public int Color2Time { get; set; }

            public CSBreathe ShallowCopy()
            {
                CSBreathe newSettings = (CSBreathe)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSSpectrumCycle
        {
            public int CycleTime { get; set; }
            public byte Brightness { get; set; }
            public byte Opacity { get; set; }
            public bool Invert { get; set; }

            public CSSpectrumCycle ShallowCopy()
            {
                CSSpectrumCycle newSettings = (CSSpectrumCycle)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSGradient
        {
            public Color Color1 { get; set; }
            public double Color1Offset { get; set; }
            public Color Color2 { get; set; }
            public double Color2Offset { get; set; }
            public Color Color3 { get; set; }
            public double Color3Offset { get; set; }
            public bool? Color3Enabled { get; set; }
            public Color Color4 { get; set; }
            public double Color4Offset { get; set; }
            public bool? Color4Enabled { get; set; }
            public Color Color5 { get; set; }
            public double Color5Offset { get; set; }
            public bool? Color5Enabled { get; set; }

            public CSGradient ShallowCopy()
            {
                CSGradient newSettings = (CSGradient)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSRainbow
        {
            public int CycleTime { get; set; }
            public byte Brightness { get; set; }
            public byte Opacity { get; set; }
            public string Direction { get; set; }
            public bool? Invert { get; set; }

            public CSRainbow ShallowCopy()
            {
                CSRainbow newSettings = (CSRainbow)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSDefinedRows
        {
            public Color Color1 { get; set; }
            public Color Color2 { get; set; }
            public Color Color3 { get; set; }
            public Color Color4 { get; set; }
            public Color Color5 { get; set; }
            public Color Color6 { get; set; }
            public Color Color7 { get; set; }

            public CSDefinedRows ShallowCopy()
            {
                CSDefinedRows newSettings = (CSDefinedRows)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSCpuUsage
        {
            public Color Color1 { get; set; }
            public Color Color2 { get; set; }
            public Color Color3 { get; set; }
            public Color Color4 { get; set; }
            public Color Color5 { get; set; }

            public CSCpuUsage ShallowCopy()
            {
                CSCpuUsage newSettings = (CSCpuUsage)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSGpuUsage
        {
            public Color Color1 { get; set; }
            public Color Color2 { get; set; }
            public Color Color3 { get; set; }
            public Color Color4 { get; set; }
            public Color Color5 { get; set; }

            public CSGpuUsage ShallowCopy()
            {
                CSGpuUsage newSettings = (CSGpuUsage)this.MemberwiseClone();
                return newSettings;
            }
        }

        public class CSWindowsAccent
        {
            public int RefreshTime { get; set; }

            public CSWindowsAccent ShallowCopy()
            {
                CSWindowsAccent newSettings = (CSWindowsAccent)this.MemberwiseClone();
                return newSettings;
            }
        }
    }
    
    public class SpectroSettings
    {
        public int FrequencyMin;        //Minimum frequency to sample.
        public int FrequencyMax;        //Maximum frequency to sample.
        public int DecibelsMin;        
        public int DecibelsMax;
        public int FftSize;             //How large the FFT window used to sample frequencies.  
        public int BinsPerPoint;
        public bool UseFrequencyBoost;
        public int FrequencyBoost;
        public bool LogarithmicAmplitude;
        public bool LogarithmicFrequency;
        public string Window;
        public bool UseFadeTime;
        public int FadeTime;

        public SpectroSettings()
        {
            this.FrequencyMin = 100;       
            this.FrequencyMax = 15000;     
            // Together with FrequencyMin and FrequencyMax, these are the starting values every new
            // layer gets.
            this.DecibelsMin = -38;        
            this.DecibelsMax = -18;
            this.FftSize = 1024;           
            this.BinsPerPoint = 2;
            this.UseFrequencyBoost = true;
            this.FrequencyBoost = 10;
            this.LogarithmicAmplitude = true;
            this.LogarithmicFrequency = false;
            this.Window = "Hann";
            this.UseFadeTime = true;
            // FadeTime is the millisecond value SpectroPixelsToMask passes to SpectroPixel.GetLum.
            // UseFadeTime decides whether AddSpectroSlope and FillBothBars restart those timers or
            // write 255 straight into the mask.
            this.FadeTime = 100;
        }

        /// <summary>
        /// Every member is a number, bool or string, so the member-wise clone is a full independent
        /// copy.
        /// </summary>
        public SpectroSettings ShallowCopy()
        {
            SpectroSettings newSettings = (SpectroSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    public class RandomLightsSettings
    {
        public string StartType;                    //Random or a color
        public Color StartColor;
        public Color StartColor_Random_Low;
        public Color StartColor_Random_High;
        public string EndType;                      //Same start
        public Color EndColor;
        public Color EndColor_Random_Low;
        public Color EndColor_Random_High;
        public int SolidTime;
        public int FadeTime;
        public RandomLightsSettings()
        {
            this.StartType = "effectRandomLightsRandom";
            this.StartColor = Color.FromArgb(255, 255, 255, 255);
            this.StartColor_Random_Low = Color.FromArgb(255, 0, 0, 0);
            this.StartColor_Random_High = Color.FromArgb(255, 255, 255, 255);
            this.EndType = "effectRandomLightsDefined";
            // EndColor defaults to fully transparent black (alpha 0), while both random ranges
            // span opaque black to opaque white.
            this.EndColor = Color.FromArgb(0, 0, 0, 0);
            this.EndColor_Random_Low = Color.FromArgb(255, 0, 0, 0);
            this.EndColor_Random_High = Color.FromArgb(255, 255, 255, 255);
            this.SolidTime = 1000;
            this.FadeTime = 500;
        }

        public RandomLightsSettings ShallowCopy()
        {
            RandomLightsSettings newSettings = (RandomLightsSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    public class SwipeSettings
    {
        public string Style; //Bounce or direction picked.
        public int Time;        //Time in milliseconds.
        public int EdgeFade;    //0-10, how much of the effect fades out for wide-stripes.
        public double Width;    //How wide the swiping stripe is.
        //Colors come from sublayer 0.

        public SwipeSettings()
        {
            this.Style = "directionBounce";
            this.Time = 2000;
            this.EdgeFade = 4;
            this.Width = 2.0;
        }

        public SwipeSettings ShallowCopy()
        {
            SwipeSettings newSettings = (SwipeSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    public class CpuUsageSettings
    {
        public string Style;
        public string BarDirection;
        public string GraphDirection;
        //Colors come from sublayer 0.

        public CpuUsageSettings()
        {
            this.Style = "cpuStyleBar";
            this.BarDirection = "directionRight";
            this.GraphDirection = "directionLeft";
        }

        public CpuUsageSettings ShallowCopy()
        {
            CpuUsageSettings newSettings = (CpuUsageSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    public class ReactiveSettings
    {
        public int SolidTime;
        public int FadeTime;

        public ReactiveSettings()
        {
            this.SolidTime = 2000;
            this.FadeTime = 1000;
        }

        public ReactiveSettings ShallowCopy()
        {
            ReactiveSettings newSettings = (ReactiveSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    /// <summary>
    /// Lights has no initializer, so it is null until assigned.
    /// </summary>
    public class StaticLightsSettings
    {
        public List<HardwareLedId> Lights;  //Locations of lights used.

        public StaticLightsSettings ShallowCopy()
        {
            // The clone refers to the same Lights list as the original, so adding or removing
            // entries through either one shows in both.
            StaticLightsSettings newSettings = (StaticLightsSettings)this.MemberwiseClone();
            return newSettings;
        }
    }

    /// <summary>
    /// Active holds one flag per LED id 0-255. KeysAsBytes presents the same flags as 64
    /// hexadecimal characters, two per byte and eight flags per byte, with the lowest id in the
    /// highest bit.
    /// </summary>
    public class SelectedKeySettings
    {
        /// <summary>
        /// Toggles whether a key is lit. (Also used to set if AddPixel() in KeyboardLightsClass draws) 
        /// Size of 256 to allow direct ID number referencing.
        /// </summary>
        private string keysAsBytes;
        /// <summary>
        /// The getter rebuilds the string from Active on every read, so changes made through Toggle
        /// or directly on Active show up. The setter parses the string into Active first, and the
        /// parse finishes before any flag is written, so malformed input throws before Active or
        /// the stored string changes.
        /// </summary>
        public string KeysAsBytes
        {
            get
            {
                this.KeysToString();
                return this.keysAsBytes;
            }
            set
            {
                this.StringToKeys(value);
                this.keysAsBytes = value;
            }
        }

        public bool[] Active = new bool[256];

        public SelectedKeySettings()
        {
            // Each hex digit F is four set bits, so 64 of them turn on all 256 flags and a new
            // selection includes every key.
            this.KeysAsBytes = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        }

        /// <summary>
        /// Takes every even index, parses the two characters there as one hexadecimal byte, expands
        /// each byte into eight flags and copies them in order into Active. For example "A0" gives
        /// Active[0] true, Active[1] false, Active[2] true and Active[3] to Active[7] false. A
        /// string shorter than 64 characters leaves the remaining flags as they were, and longer
        /// input is cut at 256 flags.
        /// </summary>
        private void StringToKeys(string keysString)
        {
            // An odd-length string ends on an even index with one character left, so Substring
            // throws; null throws on Length, and non-hex characters make Convert.ToByte throw.
            var iters = Enumerable.Range(0, keysString.Length)
                .Where(x => x % 2 == 0)
                .ToArray();

            var bytes = iters
                .Select(x => Convert.ToByte(keysString.Substring(x, 2), 16))
                .ToArray();

            var flags = bytes
                .SelectMany(GetBits)
                .ToArray();

            for (int i = 0; i < this.Active.Length; i++)
            {
                if (i >= flags.Count())
                    break;
                this.Active[i] = flags[i];
            }
        }

        /// <summary>
        /// Yields bits from most to least significant: each pass tests the top bit, then doubling
        /// shifts the byte left and drops that bit. For 0xA0 it yields true, false, true, then five
        /// false.
        /// </summary>
        private IEnumerable<bool> GetBits(byte b)
        {
            for (int i = 0; i < 8; i++)
            {
                yield return (b & 0x80) != 0;
                b *= 2;
            }
        }

        /// <summary>
        /// Packs Active back into 32 bytes, eight flags per byte with the first flag in the top
        /// bit, which is the reverse of StringToKeys. With 256 flags the loop runs for i = 0, 8,
        /// ..., 248, exactly 32 times.
        /// </summary>
        private void KeysToString()
        {
            byte count = 0;
            Byte[] bytais = new Byte[32];
            for (int i = 0; i + 1 < Active.Count(); i += 8)
            {
                byte val = 0;
                for (int j = 0; j < 8; j++)
                {
                    val <<= 1;
                    if (Active[i + j])
                        val |= 1;
                }
                bytais[count] = val;
                count++;
            }
            // BitConverter writes uppercase hex pairs separated by dashes, and removing the dashes
            // gives the 64-character form; a first byte of 0xA0 starts the string with "A0".
            this.keysAsBytes = BitConverter.ToString(bytais).Replace("-", "");
        }

        public SelectedKeySettings ShallowCopy()
        {
            SelectedKeySettings newSettings = (SelectedKeySettings)this.MemberwiseClone();
            // Active is cloned so toggling keys on the copy leaves the original's selection alone;
            // the cached string needs no copy because the getter rebuilds it from Active.
            newSettings.Active = (bool[])this.Active.Clone();
            return newSettings;
        }

        /// <summary>
        /// Toggles a key in the SelectedKeys(), to be lit up.
        /// </summary>
        /// <param name="keyId">ID of the LED to enable.</param>
        public void Toggle(HardwareLedId keyId)
        {
            this.Toggle((int)keyId);
        }
        /// <summary>
        /// Toggles a key in the SelectedKeys(), to be lit up.
        /// </summary>
        /// <param name="keyId">ID of the LED to enable.</param>
        public void Toggle(int keyId)
        {
            // There is no range check, so a keyId outside 0-255 throws IndexOutOfRangeException;
            // the same holds for Contains(int).
            this.Active[keyId] = !this.Active[keyId];
        }

        /// <summary>
        /// Toggles a key in the SelectedKeys(), to be lit up.
        /// </summary>
        /// <param name="keyId">ID of the LED to enable.</param>
        public void Toggle(string keyId)
        {

            // Enum.Parse accepts a HardwareLedId member name or a numeric string, and throws
            // ArgumentException for anything else.
            this.Toggle((HardwareLedId)Enum.Parse(typeof(HardwareLedId), keyId));
        }

        public bool Contains(int keyId)
        {
            return this.Active[keyId];
        }
        
        public bool Contains(HardwareLedId keyId)
        {
            return this.Contains((int)keyId);
        }

        public bool Contains(Path key)
        {
            // The shape's Tag, turned into text, must parse as a HardwareLedId; a null Tag throws
            // on ToString.
            return this.Contains((HardwareLedId)Enum.Parse(typeof(HardwareLedId), key.Tag.ToString()));
        }
    }

    /// <summary>
    /// Tracks one fade for spectrum drawing: SetNew restarts the clock, and GetLum reports
    /// brightness falling linearly from 255 to 0 over the fade time.
    /// </summary>
    public class SpectroPixel
    {
        private DateTime setTime;

        public void SetNew()
        {
            this.setTime = DateTime.Now; //Start the timer for colorFadeTime
        }

        public byte GetLum(int msFadeTime)
        {
            TimeSpan timeRunningTick = DateTime.Now - setTime;
            // With msFadeTime 100 and 25 ms since SetNew, lum is 0.75 and the result is 191. A
            // pixel never set keeps the default DateTime and reads 0, and the upper clamp matters
            // only if the clock reads earlier than setTime. With msFadeTime 0, any positive
            // elapsed time divides to infinity and clamps to 0.
            double lum = 1.0 - (timeRunningTick.TotalMilliseconds / msFadeTime);
            if (lum > 1.0)
                lum = 1.0;
            if (lum < 0.0)
                lum = 0.0;
            return (byte)(255.0 * lum);
        }
    }

    /// <summary>
    /// Fading brightness for one intensity source: SetNew accepts only a value above the current,
    /// already decayed Intensity, and that value restarts the fade.
    /// </summary>
    public class SpectroMouseLight
    {
        private DateTime SetTime;
        private double Intensity;
        private double SetIntensity;

        public void SetNew(double intensity)
        {
            if (intensity > this.Intensity)
            {
                this.Intensity = intensity;
                this.SetIntensity = intensity;

                this.SetTime = DateTime.Now; //Start the timer for colorFadeTime
            }
        }

        public byte GetLum(int msFadeTime)
        {
            TimeSpan timeRunningTick = DateTime.Now - SetTime;
            double lum = 1.0 - (timeRunningTick.TotalMilliseconds / msFadeTime);
            if (lum > 1.0)
                lum = 1.0;
            if (lum < 0.0)
                lum = 0.0;

            // Writes the decayed value back, so SetNew sees decay only after GetLum has run.
            // Example: SetNew(0.8), then GetLum(100) after 50 ms gives Intensity 0.4 and returns
            // 102; a following SetNew(0.5) restarts at 0.5, while SetNew(0.3) is ignored.
            this.Intensity = SetIntensity * lum;

            return (byte)(Intensity * 255.0);
        }
    }

    /// <summary>
    /// Timed brightness for a key: full for msSolidTime after SetNew, then a linear fade over
    /// msFadeTime, then dark.
    /// </summary>
    public class ReactivePixel
    {
        private DateTime setTime;

        public void SetNew()
        {
            setTime = DateTime.Now; //Start the timer for SolidTime + fadeTime
        }

        public byte GetLum(int msSolidTime, int msFadeTime)
        {
            TimeSpan timeRunningTick = DateTime.Now - setTime;
            if (timeRunningTick.TotalMilliseconds < msSolidTime)
                return 255;
            else if (timeRunningTick.TotalMilliseconds < msSolidTime + msFadeTime)
            {
                // With 2000 and 1000, the result is 255 at 1500 ms, 127 at 2500 ms (lum 0.5), and
                // 0 from 3000 ms on.
                double lum = 1.0 - ((timeRunningTick.TotalMilliseconds - msSolidTime)/ msFadeTime);
                if (lum > 1.0)
                    lum = 1.0;
                if (lum < 0.0)
                    lum = 0.0;
                return (byte)(255.0 * lum);
            }
            else
                return 0;
        }
    }

    /// <summary>
    /// This class is used to prepare the canvas to be rendered by the class Renderer.
    /// </summary>
    public class KeyboardLightsClass
    {
        //Used to store effects from EffectsWindow temporarily.  Color is from LightsClass.LightStates.
        private byte[,] Mask;

        //This is the result of the effect to be rendered.
        //Canvas and Mask are combined to render each LED.
        //Alpha on canvas is ignored, is always 255 if from an effect.  Similarly, global alpha is controlled by mask
        //So, just copy over the RGB back to the alpha channel in the combined step.  
        public Color[,] Canvas;

        //Combined from the classes the class contains, as well as the LightStates class.
        //This is used by the final render step to draw the device.
        private Color[,] Rendered;
        
        /// <summary>
        /// One fade timer per cell, used by AddSpectroSlope and FillBothBars when UseFadeTime is
        /// on; SpectroPixelsToMask turns the timers into Mask values.
        /// </summary>
        private SpectroPixel[,] Pixels;

        public int Width;
        public int Height;
        /// <summary>
        /// The owning layer, read on each call for SelectedKeySettings and SpectroSettings.
        /// </summary>
        Layer ParentClass;

        public KeyboardLightsClass(Layer parentClass)
        {
            this.ParentClass = parentClass;
            // Size is fixed at construction from the selected keyboard. Mask, Canvas, Rendered and
            // Pixels are all indexed [x, y], with x running across Width.
            Width = SelectedDevices.Keyboard.Width;
            Height = SelectedDevices.Keyboard.Height;

            this.Mask = new byte[Width, Height];
            this.Canvas = new Color[Width, Height];
            this.Rendered = new Color[Width, Height];
            this.Pixels = new SpectroPixel[Width, Height];
            // Every cell gets a timer up front, so the spectro methods can call SetNew or GetLum
            // on any in-range cell without null checks.
            for (var x = 0; x < Width; x++)
            {
                for (var y = 0; y < Height; y++)
                {
                    this.Pixels[x, y] = new SpectroPixel();
                }
            }
        }

        public void ClearMask()
        {
            this.Mask = null;
            // The fresh array is all zeros, so every cell stays dark until drawn again; Canvas and
            // Rendered are left unchanged.
            this.Mask = new byte[Width, Height];
        }

        /// <summary>
        /// Get the existing color of the pixel.
        /// </summary>
        /// <param name="c">X location.</param>
        /// <param name="r">Y location.</param>
        public Color GetPixel(int c, int r)
        {
            // Out-of-range coordinates read as transparent black instead of throwing. In range,
            // the value comes from Rendered, so it reflects the last Colorize or SetPixel.
            if (c < 0 || c >= Width || r < 0 || r >= Height)
            {
                return Color.FromArgb(0,0,0,0);
            }
            return this.Rendered[c, r];
        }

        /// <summary>
        /// Sets the color of a pixel on the KeyboardLightsClass (Keyboard, MouseMat, LiquidCooler, LightingNode, etc.)
        /// </summary>
        /// <param name="x">Horizontal location.</param>
        /// <param name="y">Vertical location.</param>
        /// <param name="color">Color to be set.</param>
        /// <returns>Whether the location is within the canvas.</returns>
        public bool SetPixel(int x, int y, Color color)
        {
            if (x < 0 || x >= this.Width || y < 0 || y >= this.Height)
                return false;
            // Writes Rendered directly, bypassing Mask, Canvas and key selection; the next
            // Colorize overwrites it.
            this.Rendered[x, y] = color;
            return true;
        }

        public bool SetBoth(int x, int y, Color color)
        {
            if (x < 0 || x >= this.Width || y < 0 || y >= this.Height)
                return false;
            // Splits the colour: its alpha becomes the mask brightness and its RGB is stored
            // opaque in Canvas. Key selection is not checked here, but Colorize applies it later.
            this.Mask[x, y] = color.A;
            this.Canvas[x, y] = Color.FromArgb(255, color.R, color.G, color.B);
            return true;
        }

        /// <summary>
        /// Get whether a pixel can be set at a given location.
        /// </summary>
        /// <param name="x">Horizontal location.</param>
        /// <param name="y">Vertical location.</param>
        /// <returns>Whether the pixel is within the canvas and is drawn on the keyboard.</returns>
        public bool IsPixelActive(int x, int y)
        {
            // LedMatrix is indexed [row, column], the reverse of this class's [x, y] arrays. Each
            // cell holds the LED id at that position, and 255 marks a cell with no LED. There is
            // no bounds check, so x and y must already lie inside the matrix.
            byte Control = SelectedDevices.Keyboard.Map.LedMatrix[y, x];
            if (Control == 255) //At least for now, setting keys higher than number of possible keys has no effects.
                return false;
            // The byte id, at most 254 here, indexes the 256-entry Active array directly.
            if (this.ParentClass.SelectedKeySettings.Active[(int)Control])
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sets the alpha of a pixel on the canvas.  Depending on the SelectedKeys, whether the key will be lit up is also set.
        /// </summary>
        /// <param name="x">X location.</param>
        /// <param name="y">Y location.</param>
        /// <param name="lum">0-255 alpha value.</param>
        /// <returns></returns>
        public bool AddPixel(int x, int y, byte lum)
        {
            if (x < 0 || x >= this.Width || y < 0 || y >= this.Height)
                return false;
            
            //Only color in pixelz with value active in SelectedKeys
            if (IsPixelActive(x, y))
                this.Mask[x, y] = lum;
            else
                this.Mask[x, y] = 0;
            return true;
        }

        // From https://en.wikipedia.org/wiki/Bresenham%27s_line_algorithm
        public void AddLine(Coordinate c1, Coordinate c2, byte lum)
        {
            // Identical endpoints return at once, so a zero-length line draws nothing, not even a
            // single point.
            if (c1.X == c2.X && c1.Y == c2.Y)
                return;

            int dx = c2.X - c1.X;
            int dy = c2.Y - c1.Y;
            // swift_x and swift_y form the diagonal step (the sign of each delta); swift2_x and
            // swift2_y form the straight step along the longer axis only.
            int swift_x = 0;    //For ++/--
            int swift_y = 0;    //For ++/--
            int swift2_x = 0;   //For 0
            int swift2_y = 0;   //For 0
            
            if (dx < 0)
                swift_x = -1;
            else if (dx > 0)
                swift_x = 1;

            if (dy < 0)
                swift_y = -1;
            else if (dy > 0)
                swift_y = 1;

            if (dx < 0)
                swift2_x = -1;
            else if (dx > 0)
                swift2_x = 1;

            int longest = Math.Abs(dx);
            int shortest = Math.Abs(dy);

            // When |dy| >= |dx| the axes swap so y drives the walk; for an exact 45-degree line
            // shortest equals longest and every step is diagonal.
            if (longest <= shortest)
            {
                longest = Math.Abs(dy);
                shortest = Math.Abs(dx);
                if (dy < 0)
                    swift2_y = -1;
                else if (dy > 0)
                    swift2_y = 1;
                swift2_x = 0;
            }

            // The error term starts at half the longest run so the rounding is centred; each step
            // adds shortest, and reaching longest triggers a diagonal step.
            int longest_half = longest >> 1;   
            int x = c1.X;
            int y = c1.Y;

            for (int i = 0; i <= longest; i++)
            {
                // Points off the keyboard are skipped but the walk continues, so a line may start
                // or end outside the surface. The bounds come from SelectedDevices.Keyboard, not
                // from this object's Width and Height.
                if (x >= 0 && x < SelectedDevices.Keyboard.Width && y >= 0 && y < SelectedDevices.Keyboard.Height)
                    Mask[x, y] = lum;
                longest_half += shortest;
                if (longest_half >= longest)
                {
                    longest_half -= longest;
                    x += swift_x;
                    y += swift_y;
                }
                else
                {
                    x += swift2_x;
                    y += swift2_y;
                }
            }
        }

        /// <summary>
        /// Always filled; AddSquareOutline draws only the border.
        /// </summary>
        public void AddSquare(Coordinate c1, Coordinate c2, byte lum)
        {
            this.AddSquareFill(c1, c2, lum);
        }

        public void AddSquareOutline(Coordinate c1, Coordinate c2, byte lum)
        {
            // Four lines through the corners (c1.X,c1.Y), (c2.X,c1.Y), c2 and (c1.X,c2.Y), so each
            // corner is drawn twice. If the corners share a row or column, two of the lines have
            // equal endpoints and draw nothing, leaving one segment.
            this.AddLine(c1, new Coordinate(c2.X, c1.Y), lum);
            this.AddLine(new Coordinate(c2.X, c1.Y), c2, lum);
            this.AddLine(c2, new Coordinate(c1.X, c2.Y), lum);
            this.AddLine(new Coordinate(c1.X, c2.Y), c1, lum);
        }

        public void AddSquareFill(Coordinate c1, Coordinate c2, byte lum)
        {
            // Scans every cell and fills those inside the inclusive box through AddPixel, so
            // unselected keys inside become 0. c1 must be the top-left corner: with c1.X > c2.X
            // nothing matches. Example (1,1) to (2,3) covers 2 by 3 = 6 cells.
            for (var x = 0; x < this.Width; x++)
            {
                for (var y = 0; y < this.Height; y++)
                {
                    if (x >= c1.X && x <= c2.X && y >= c1.Y && y <= c2.Y)
                        this.AddPixel(x, y, lum);
                }
            }
        }


        /// <summary>
        /// Uses the same line walk as AddLine, but each point on the line lights a column running
        /// downward from it. Only lum 255 draws anything; any other value leaves every cell
        /// untouched.
        /// </summary>
        public void AddSpectroSlope(Coordinate c1, Coordinate c2, byte lum)
        {
            if (c1.X == c2.X && c1.Y == c2.Y)
                return;

            int dx = c2.X - c1.X;
            int dy = c2.Y - c1.Y;
            int swift_x = 0;    //For ++/--
            int swift_y = 0;    //For ++/--
            int swift2_x = 0;   //For 0
            int swift2_y = 0;   //For 0

            if (dx < 0)
                swift_x = -1;
            else if (dx > 0)
                swift_x = 1;

            if (dy < 0)
                swift_y = -1;
            else if (dy > 0)
                swift_y = 1;

            if (dx < 0)
                swift2_x = -1;
            else if (dx > 0)
                swift2_x = 1;

            int longest = Math.Abs(dx);
            int shortest = Math.Abs(dy);

            if (longest <= shortest)
            {
                longest = Math.Abs(dy);
                shortest = Math.Abs(dx);
                if (dy < 0)
                    swift2_y = -1;
                else if (dy > 0)
                    swift2_y = 1;
                swift2_x = 0;
            }

            int longest_half = longest >> 1;   
            int x = c1.X;
            int y = c1.Y;
            int swift = 0;
            // When the selected keyboard's Name equals this string, columns shift one row down.
            if (SelectedDevices.Keyboard.Name == "K95 RGB Platinum")
                swift = 1;

            for (int i = 0; i <= longest; i++)
            {
                if (x >= 0 && x < SelectedDevices.Keyboard.Width && y >= 0 && y < SelectedDevices.Keyboard.Height)
                {
                    // The column holds 7 - y cells starting at row y + swift. Example y 3: rows 3
                    // to 6 with swift 0, rows 4 to 7 with swift 1. With UseFadeTime the cells'
                    // timers restart and SpectroPixelsToMask fades them later; otherwise 255 goes
                    // straight into Mask.
                    for (int j = 0; j < 7 - y; j++)
                    {
                        if (lum == 255)
                            if (this.ParentClass.SpectroSettings.UseFadeTime)
                                this.Pixels[x, y + j + swift].SetNew();
                            else
                                Mask[x, y + j + swift] = 255;
                    }

                }
                longest_half += shortest;
                if (longest_half >= longest)
                {
                    longest_half -= longest;
                    x += swift_x;
                    y += swift_y;
                }
                else
                {
                    x += swift2_x;
                    y += swift2_y;
                }
            }
        }

        /// <summary>
        /// Like AddSpectroSlope without the timers: each point on the line fills Mask with 255 from
        /// its row down to the bottom row, and only when lum is 255. Example Height 7 and a point
        /// at y 4: rows 4, 5 and 6.
        /// </summary>
        public void AddSlope(Coordinate c1, Coordinate c2, byte lum)
        {
            if (c1.X == c2.X && c1.Y == c2.Y)
                return;

            int dx = c2.X - c1.X;
            int dy = c2.Y - c1.Y;
            int swift_x = 0;    //For ++/--
            int swift_y = 0;    //For ++/--
            int swift2_x = 0;   //For 0
            int swift2_y = 0;   //For 0

            if (dx < 0)
                swift_x = -1;
            else if (dx > 0)
                swift_x = 1;

            if (dy < 0)
                swift_y = -1;
            else if (dy > 0)
                swift_y = 1;

            if (dx < 0)
                swift2_x = -1;
            else if (dx > 0)
                swift2_x = 1;

            int longest = Math.Abs(dx);
            int shortest = Math.Abs(dy);

            if (longest <= shortest)
            {
                longest = Math.Abs(dy);
                shortest = Math.Abs(dx);
                if (dy < 0)
                    swift2_y = -1;
                else if (dy > 0)
                    swift2_y = 1;
                swift2_x = 0;
            }

            int longest_half = longest >> 1;   
            int x = c1.X;
            int y = c1.Y;
            
            for (int i = 0; i <= longest; i++)
            {
                if (x >= 0 && x < SelectedDevices.Keyboard.Width && y >= 0 && y < SelectedDevices.Keyboard.Height)
                {
                    for (int j = 0; j < SelectedDevices.Keyboard.Height - y; j++)
                    {
                        if (lum == 255)
                            Mask[x, y + j] = 255;
                    }

                }
                longest_half += shortest;
                if (longest_half >= longest)
                {
                    longest_half -= longest;
                    x += swift_x;
                    y += swift_y;
                }
                else
                {
                    x += swift2_x;
                    y += swift2_y;
                }
            }
        }

        /// <summary>
        /// Overwrites every cell of Mask with its timer's fade value, replacing anything drawn into
        /// the mask before, so call it after the spectro drawing and before Colorize.
        /// </summary>
        public void SpectroPixelsToMask()
        {
            for (var x = 0; x < this.Width; x++)
            {
                for (var y = 0; y < this.Height; y++)
                {
                    Mask[x, y] = this.Pixels[x, y].GetLum(this.ParentClass.SpectroSettings.FadeTime);
                }
            }
        }

        /// <summary>
        /// Maps each cell through LedMatrix to an LED id and takes that id's ReactivePixel
        /// brightness. Ids above 143, including 255 for empty cells, are skipped and keep their
        /// current Mask value, so pixels needs at least 144 entries when the matrix uses ids up to
        /// 143.
        /// </summary>
        public void ReactivePixelsToMask(ReactivePixel[] pixels, int solidTime, int fadeTime)
        {
            for (var x = 0; x < this.Width; x++)
            {
                for (var y = 0; y < this.Height; y++)
                {
                    int l = SelectedDevices.Keyboard.Map.LedMatrix[y, x];
                    if (l > 143)
                        continue;
                    Mask[x, y] = pixels[l].GetLum(solidTime, fadeTime);
                }
            }
        }



        /// <summary>
        /// Draws a stereo level meter on row 0: the left volume lights cells leftward from column
        /// 47 and the right volume rightward from 48, one cell per 0.02. Example outLeft 0.15
        /// lights i 0 to 7 (7 × 0.02 = 0.14 ≤ 0.15 &lt; 0.16), which is columns 47 down to 40.
        /// Because i 0 needs only a volume ≥ 0, columns 47 and 48 light even at silence, and 0.94
        /// fills a whole side.
        /// </summary>
        public bool FillBothBars(float[] volumes)
        {
            var outLeft = volumes[0];      //Max volume.    0.0f to 1.0f
            var outRight = volumes[1];

            var vol = Math.Max(outLeft, outRight);

            const int barMiddleLeft = 47;
            const int barMiddleRight = 48;
            const float increment = 0.02f;

            
            // Indexes reach columns 0 and 95 without a bounds check, so Width must be at least 96,
            // and volumes needs at least two entries.
            for (var i = 0; i <= 47; i++)
            {
                if (outLeft >= (i * increment))
                {
                    if (this.ParentClass.SpectroSettings.UseFadeTime)
                        this.Pixels[barMiddleLeft - i, 0].SetNew();
                    else
                        Mask[barMiddleLeft - i, 0] = 255;
                }

                if (outRight >= (i * increment))
                {
                    if (this.ParentClass.SpectroSettings.UseFadeTime)
                        this.Pixels[barMiddleRight + i, 0].SetNew();
                    else
                        Mask[barMiddleRight + i, 0] = 255;
                }
            }

            return true;
        }


        /// <summary>
        /// Combines the canvas and mask into an output to be rendered.
        /// </summary>
        /// <returns>To Rendered, the combined effects and canvas.</returns>
        public void Colorize()
        {
            // Rendered alpha is Mask/255 times Canvas alpha, and RGB is copied from Canvas; cells
            // of unselected keys get alpha 0. Example Mask 128 on an opaque Canvas cell: factor
            // 0.502 and alpha 128. Run this after all mask updates for a frame; it replaces
            // anything SetPixel wrote.
            for (var x = 0; x < this.Width; x++)
            {
                for (var y = 0; y < this.Height; y++)
                {
                    double factor;
                    if (IsPixelActive(x, y))  //Only in SelectedKeys
                        factor = Mask[x, y] / 255.0;
                    else
                        factor = 0.0;
                    Rendered[x, y] = Color.FromArgb(
                        (byte)(factor * Canvas[x, y].A),
                        Canvas[x, y].R,
                        Canvas[x, y].G,
                        Canvas[x, y].B);
                };
            };
        }
    }
}

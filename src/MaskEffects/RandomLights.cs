/*
 * Lights random LEDs across keyboard, mouse and mousepad with independent fades. One static
 * LightFade per light sits in a single array: keyboard indices first, then the five mouse lights,
 * then the fifteen mousepad lights. Each Render call picks one random index, starts a new fade
 * there unless one is still running, then writes every fade's current color to the devices.
 * Because the array is static, its state is shared by every layer using this effect.
 */
using CorsairEffectsEngine.EngineComponents;
using System;
using System.Windows.Media;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class RandomLights
    {
        static Random rnd = new Random();
        static LightFade[] Lights;

        static int KeyboardLights = 144;
        static int MouseLights = 5;
        static int MousepadLights = 15;

        static int LightCount;

        /// <summary>
        /// Runs once, so the light count is fixed by whichever keyboard is selected at first use;
        /// the K95 RGB Platinum adds 19, giving 163 keyboard and 183 total lights instead of 144
        /// and 164.
        /// </summary>
        static RandomLights()
        {
            if (SelectedDevices.Keyboard?.Name == "K95 RGB Platinum")
                KeyboardLights += 19;
            LightCount = KeyboardLights + MouseLights + MousepadLights;
            Lights = new LightFade[LightCount];
            // Fills every slot so Render never reads an empty entry.
            for (int i = 0; i < Lights.Length;i++)
                Lights[i] = new LightFade(Color.FromArgb(255, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), 100, 100);
        }

        public static void Render(ref Layer layer)
        {
            // The upper bound is exclusive, so r covers exactly the array's indices.
            int r = rnd.Next(0, LightCount);
            Color startColor;
            Color endColor;

            // Find start color
            if (layer.RandomLightsSettings.StartType == "effectRandomLightsDefined")
                startColor = layer.RandomLightsSettings.StartColor;
            else
            {
                Color c0 = layer.RandomLightsSettings.StartColor_Random_Low;
                Color c1 = layer.RandomLightsSettings.StartColor_Random_High;
                // Random.Next excludes its upper bound, so each channel stays below the High
                // color's value, and it throws if a Low channel exceeds its High one; alpha is
                // always 255.
                startColor = Color.FromArgb(255, (byte)rnd.Next(c0.R, c1.R), (byte)rnd.Next(c0.G, c1.G), (byte)rnd.Next(c0.B, c1.B));
            }

            // Find end color
            if (layer.RandomLightsSettings.EndType == "effectRandomLightsDefined")
                endColor = layer.RandomLightsSettings.EndColor;
            else
            {
                Color c0 = layer.RandomLightsSettings.EndColor_Random_Low;
                Color c1 = layer.RandomLightsSettings.EndColor_Random_High;
                endColor = Color.FromArgb(255, (byte)rnd.Next(c0.R, c1.R), (byte)rnd.Next(c0.G, c1.G), (byte)rnd.Next(c0.B, c1.B));
            }

            // A busy light keeps its running fade, and the colors picked above go unused this
            // call.
            if (!Lights[r].EffectInProgress)
            {
                Lights[r] = new LightFade(startColor, endColor, layer.RandomLightsSettings.SolidTime, layer.RandomLightsSettings.FadeTime);
            }

            if (SelectedDevices.Keyboard != null)
            {
                for (int x = 0; x < layer.Keyboard.Width; x++)
                {
                    for (int y = 0; y < layer.Keyboard.Height; y++)
                    {
                        int light = SelectedDevices.Keyboard.Map.LedMatrix[y, x];
                        // LED numbers at or above KeyboardLights, including the 255 empty-cell
                        // marker, are skipped.
                        if (light < KeyboardLights)
                            layer.Keyboard.SetBoth(x, y, Lights[light].LightColor);
                    }
                }
            }

            // Mouse and mousepad read from just past the keyboard block, in that order.
            for (int m=0; m < MouseLights;m++)
                layer.Mouse.SetBoth(m, Lights[m + KeyboardLights].LightColor);


            for (int p=0;p < MousepadLights;p++)
                layer.Mousepad.SetBoth(p, Lights[p + KeyboardLights + MouseLights].LightColor);
        }
    }
}

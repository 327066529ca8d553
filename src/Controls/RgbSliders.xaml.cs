using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CorsairEffectsEngine.Controls
{
    /// <summary>
    /// Edits a colour range for the random-lights effect: per channel a low and a high value,
    /// between which a random colour is drawn. Moving one slider past its partner drags the
    /// partner along, so low never exceeds high.
    /// </summary>
    public partial class RgbSliders : UserControl
    {
        /// <summary>
        /// Set while Low or High are written from code: a stored range is shown as it is, and
        /// the order in which Low and High are set does not matter.
        /// </summary>
        private bool settingFromCode;

        public RgbSliders()
        {
            InitializeComponent();
            // The widest range, as a new layer has it.
            this.Low = Color.FromArgb(255, 0, 0, 0);
            this.High = Color.FromArgb(255, 255, 255, 255);
        }

        /// <summary>
        /// The lower end of the range; alpha is always 255.
        /// </summary>
        public Color Low
        {
            get { return Color.FromArgb(255, (byte)RedLowSlider.Value, (byte)GreenLowSlider.Value, (byte)BlueLowSlider.Value); }
            set { this.ShowColor(RedLowSlider, GreenLowSlider, BlueLowSlider, value); }
        }

        /// <summary>
        /// The upper end of the range; alpha is always 255.
        /// </summary>
        public Color High
        {
            get { return Color.FromArgb(255, (byte)RedHighSlider.Value, (byte)GreenHighSlider.Value, (byte)BlueHighSlider.Value); }
            set { this.ShowColor(RedHighSlider, GreenHighSlider, BlueHighSlider, value); }
        }

        private void ShowColor(Slider red, Slider green, Slider blue, Color color)
        {
            this.settingFromCode = true;
            red.Value = color.R;
            green.Value = color.G;
            blue.Value = color.B;
            this.settingFromCode = false;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.settingFromCode) return;
            Slider low, high;
            if (sender == RedLowSlider || sender == RedHighSlider)
            {
                low = RedLowSlider;
                high = RedHighSlider;
            }
            else if (sender == GreenLowSlider || sender == GreenHighSlider)
            {
                low = GreenLowSlider;
                high = GreenHighSlider;
            }
            else
            {
                low = BlueLowSlider;
                high = BlueHighSlider;
            }
            if (low.Value <= high.Value) return;
            // The slider the user moves wins; its partner follows it.
            if (sender == low)
                high.Value = low.Value;
            else
                low.Value = high.Value;
        }
    }
}

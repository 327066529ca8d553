// A small stand-in for the Extended WPF Toolkit's ColorPicker, written for this project.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A colour swatch that opens a popup with R, G and B sliders. An A slider is shown only with
    /// UsingAlphaChannel; without it every colour the user picks is opaque, so a hidden alpha can
    /// never make a colour invisible. Colours set from code are kept as given.
    /// SelectedColorChanged fires on every real change, from the user or code.
    /// </summary>
    public class ColorPicker : ContentControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, OnSelectedColorPropertyChanged));

        /// <summary>
        /// UsingAlphaChannel defaults to false in this stub, unlike the Extended WPF Toolkit's
        /// ColorPicker, where it defaults to true; so a picker that never sets it hides the A
        /// slider, and any colour the user picks gets alpha 255.
        /// </summary>
        public static readonly DependencyProperty UsingAlphaChannelProperty = DependencyProperty.Register(
            "UsingAlphaChannel", typeof(bool), typeof(ColorPicker),
            new FrameworkPropertyMetadata(false, OnUsingAlphaChannelChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorPicker));

        private readonly ToggleButton swatchButton;
        private readonly Border swatch;
        private readonly Popup popup;
        private readonly Slider alphaSlider;
        private readonly Slider redSlider;
        private readonly Slider greenSlider;
        private readonly Slider blueSlider;
        private readonly Grid alphaRow;

        /// <summary>
        /// Set while the sliders are moved to show a colour, so that their own change events do
        /// not write a colour back.
        /// </summary>
        private bool showingColor;

        /// <summary>
        /// The popup built here holds only the A, R, G and B slider rows. The toolkit's ColorPicker
        /// instead offers palettes of standard and recent colours and an advanced mode with a
        /// colour canvas, none of which this stub has.
        /// </summary>
        public ColorPicker()
        {
            this.swatch = new Border { BorderBrush = SystemColors.ControlDarkBrush, BorderThickness = new Thickness(1) };
            this.swatchButton = new ToggleButton
            {
                Padding = new Thickness(3),
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                Content = this.swatch
            };
            this.swatchButton.Checked += (s, e) => this.popup.IsOpen = true;
            this.swatchButton.Unchecked += (s, e) => this.popup.IsOpen = false;

            this.alphaSlider = MakeSlider();
            this.redSlider = MakeSlider();
            this.greenSlider = MakeSlider();
            this.blueSlider = MakeSlider();
            this.alphaRow = this.MakeRow("A", this.alphaSlider);
            this.alphaRow.Visibility = Visibility.Collapsed;

            var panel = new StackPanel { Margin = new Thickness(6), Width = 220 };
            panel.Children.Add(this.alphaRow);
            panel.Children.Add(this.MakeRow("R", this.redSlider));
            panel.Children.Add(this.MakeRow("G", this.greenSlider));
            panel.Children.Add(this.MakeRow("B", this.blueSlider));

            this.popup = new Popup
            {
                PlacementTarget = this.swatchButton,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
                Child = new Border
                {
                    Background = SystemColors.ControlBrush,
                    BorderBrush = SystemColors.ControlDarkBrush,
                    BorderThickness = new Thickness(1),
                    Child = panel
                }
            };
            // A click on the swatch while the popup is open would first close it (click outside)
            // and then open it again; the swatch ignores the mouse while the popup is up.
            this.popup.Opened += (s, e) => this.swatchButton.IsHitTestVisible = false;
            this.popup.Closed += (s, e) =>
            {
                this.swatchButton.IsChecked = false;
                this.swatchButton.IsHitTestVisible = true;
            };

            var root = new Grid();
            root.Children.Add(this.swatchButton);
            root.Children.Add(this.popup);
            this.Content = root;
            this.Focusable = false;
            this.IsTabStop = false;
            this.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = VerticalAlignment.Stretch;
            this.MinHeight = 22;
            this.MinWidth = 40;
            this.ShowColor();
        }

        public Color? SelectedColor
        {
            get { return (Color?)this.GetValue(SelectedColorProperty); }
            set { this.SetValue(SelectedColorProperty, value); }
        }

        public bool UsingAlphaChannel
        {
            get { return (bool)this.GetValue(UsingAlphaChannelProperty); }
            set { this.SetValue(UsingAlphaChannelProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add { this.AddHandler(SelectedColorChangedEvent, value); }
            remove { this.RemoveHandler(SelectedColorChangedEvent, value); }
        }

        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker.ShowColor();
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>(
                (Color?)e.OldValue, (Color?)e.NewValue, SelectedColorChangedEvent));
        }

        private static void OnUsingAlphaChannelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker.alphaRow.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// No colour shows as an empty swatch; the sliders then stay where they were.
        /// </summary>
        private void ShowColor()
        {
            var color = this.SelectedColor;
            this.swatch.Background = color.HasValue ? new SolidColorBrush(color.Value) : Brushes.Transparent;
            if (!color.HasValue) return;
            this.showingColor = true;
            this.alphaSlider.Value = color.Value.A;
            this.redSlider.Value = color.Value.R;
            this.greenSlider.Value = color.Value.G;
            this.blueSlider.Value = color.Value.B;
            this.showingColor = false;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.showingColor) return;
            this.SelectedColor = Color.FromArgb(
                this.UsingAlphaChannel ? (byte)this.alphaSlider.Value : (byte)255,
                (byte)this.redSlider.Value, (byte)this.greenSlider.Value, (byte)this.blueSlider.Value);
        }

        private Grid MakeRow(string name, Slider slider)
        {
            var row = new Grid { Margin = new Thickness(0, 4, 0, 0) };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
            row.ColumnDefinitions.Add(new ColumnDefinition());
            var label = new TextBlock { Text = name, VerticalAlignment = VerticalAlignment.Center };
            Grid.SetColumn(slider, 1);
            row.Children.Add(label);
            row.Children.Add(slider);
            slider.ValueChanged += this.Slider_ValueChanged;
            return row;
        }

        private static Slider MakeSlider()
        {
            return new Slider
            {
                Minimum = 0,
                Maximum = 255,
                SmallChange = 1,
                LargeChange = 16,
                TickFrequency = 1,
                IsSnapToTickEnabled = true,
                VerticalAlignment = VerticalAlignment.Center
            };
        }
    }
}

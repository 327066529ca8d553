// A small stand-in for the Extended WPF Toolkit's up-down controls, written for this project:
// the part IntegerUpDown and DoubleUpDown share (text box, step buttons, range and event).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// A number box with up and down buttons. The value is null until something sets it, and is
    /// always kept within Minimum..Maximum. ValueChanged fires whenever the value really changes,
    /// whether the user or code changed it, because the main window's range rules react to
    /// values written by other rules.
    /// </summary>
    public abstract class UpDownBase<T> : ContentControl where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, OnValuePropertyChanged, CoerceValueProperty));

        /// <summary>
        /// Null means no lower limit.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, OnRangeChanged));

        /// <summary>
        /// Null means no upper limit.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, OnRangeChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(default(T)));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        private readonly TextBox textBox;

        protected UpDownBase()
        {
            this.textBox = new TextBox
            {
                BorderThickness = new Thickness(0),
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Right
            };
            this.textBox.PreviewKeyDown += (s, e) => { if (e.Key == Key.Enter) this.CommitText(); };
            this.textBox.LostKeyboardFocus += (s, e) => this.CommitText();

            var upButton = this.MakeStepButton("M 0 4 L 4 0 L 8 4 Z");
            upButton.Click += (s, e) => this.Step(true);
            var downButton = this.MakeStepButton("M 0 0 L 8 0 L 4 4 Z");
            downButton.Click += (s, e) => this.Step(false);

            var buttons = new Grid { Width = 16 };
            buttons.RowDefinitions.Add(new RowDefinition());
            buttons.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(downButton, 1);
            buttons.Children.Add(upButton);
            buttons.Children.Add(downButton);

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(buttons, 1);
            grid.Children.Add(this.textBox);
            grid.Children.Add(buttons);

            this.Content = new Border
            {
                BorderBrush = SystemColors.ControlDarkBrush,
                BorderThickness = new Thickness(1),
                Background = SystemColors.WindowBrush,
                Child = grid
            };
            // Focus belongs in the text box, not on the wrapper around it.
            this.Focusable = false;
            this.IsTabStop = false;
            this.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = VerticalAlignment.Stretch;
            this.MinHeight = 22;
        }

        public T? Value
        {
            get { return (T?)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public T? Minimum
        {
            get { return (T?)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        public T? Maximum
        {
            get { return (T?)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        public T Increment
        {
            get { return (T)this.GetValue(IncrementProperty); }
            set { this.SetValue(IncrementProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { this.AddHandler(ValueChangedEvent, value); }
            remove { this.RemoveHandler(ValueChangedEvent, value); }
        }

        protected abstract T Add(T a, T b);

        protected abstract T Subtract(T a, T b);

        protected abstract bool TryParse(string text, out T value);

        protected abstract string Format(T value);

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (UpDownBase<T>)d;
            control.ShowValue();
            control.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static object CoerceValueProperty(DependencyObject d, object baseValue)
        {
            var value = (T?)baseValue;
            if (!value.HasValue) return baseValue;
            return ((UpDownBase<T>)d).Clamp(value.Value);
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A narrower range pulls the current value inside it, which raises ValueChanged.
            d.CoerceValue(ValueProperty);
        }

        private T Clamp(T value)
        {
            var minimum = this.Minimum;
            var maximum = this.Maximum;
            if (minimum.HasValue && value.CompareTo(minimum.Value) < 0) return minimum.Value;
            if (maximum.HasValue && value.CompareTo(maximum.Value) > 0) return maximum.Value;
            return value;
        }

        private void ShowValue()
        {
            var value = this.Value;
            this.textBox.Text = value.HasValue ? this.Format(value.Value) : "";
        }

        /// <summary>
        /// Text that is not a number (empty text too) is thrown away and the box shows the value
        /// again. A number out of range is clamped, and the box shows the clamped value even when
        /// the value itself did not change.
        /// </summary>
        private void CommitText()
        {
            T typed;
            if (this.TryParse(this.textBox.Text.Trim(), out typed))
                this.Value = this.Clamp(typed);
            this.ShowValue();
        }

        /// <summary>
        /// Text typed but not yet committed is taken first, so a click on a step button steps from
        /// what the user sees. An empty box starts at zero (or the nearest limit) instead of
        /// stepping.
        /// </summary>
        private void Step(bool up)
        {
            this.CommitText();
            var value = this.Value;
            if (!value.HasValue)
            {
                this.Value = this.Clamp(default(T));
                return;
            }
            this.Value = this.Clamp(up ? this.Add(value.Value, this.Increment) : this.Subtract(value.Value, this.Increment));
        }

        private RepeatButton MakeStepButton(string arrow)
        {
            return new RepeatButton
            {
                Focusable = false,
                Padding = new Thickness(0),
                BorderThickness = new Thickness(0),
                Content = new Path
                {
                    Data = Geometry.Parse(arrow),
                    Fill = SystemColors.ControlTextBrush,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                }
            };
        }
    }
}

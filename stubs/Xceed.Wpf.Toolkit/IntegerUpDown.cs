// A small stand-in for the Extended WPF Toolkit's IntegerUpDown, written for this project.
using System.Globalization;
using System.Windows;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Whole-number up-down box; steps by 1 unless Increment says otherwise.
    /// </summary>
    public class IntegerUpDown : UpDownBase<int>
    {
        static IntegerUpDown()
        {
            IncrementProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(1));
        }

        protected override int Add(int a, int b)
        {
            return a + b;
        }

        protected override int Subtract(int a, int b)
        {
            return a - b;
        }

        protected override bool TryParse(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }

        protected override string Format(int value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}

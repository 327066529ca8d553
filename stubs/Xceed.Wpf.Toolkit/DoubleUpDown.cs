// A small stand-in for the Extended WPF Toolkit's DoubleUpDown, written for this project.
using System.Globalization;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Decimal up-down box; steps by Increment. Numbers are typed and shown in the user's
    /// culture, so "0,5" is a half where the comma is the decimal mark.
    /// </summary>
    public class DoubleUpDown : UpDownBase<double>
    {
        protected override double Add(double a, double b)
        {
            return a + b;
        }

        protected override double Subtract(double a, double b)
        {
            return a - b;
        }

        protected override bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }

        protected override string Format(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}

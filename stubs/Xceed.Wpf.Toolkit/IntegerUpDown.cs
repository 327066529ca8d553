// A small stand-in for the Extended WPF Toolkit's IntegerUpDown, written for this project.
using System.Globalization;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Whole-number up-down box; steps by Increment.
    /// </summary>
    public class IntegerUpDown : UpDownBase<int>
    {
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

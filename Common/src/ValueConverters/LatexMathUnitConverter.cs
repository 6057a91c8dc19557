/*
 * Wraps a unit string in LaTeX math markup that shows it upright inside square brackets with thin
 * spaces; for example, "kg" becomes \left[{\thinspace\mathrm{kg}\thinspace}\right]. Null or empty
 * gives an empty string. ConvertBack is not supported.
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public class LatexMathUnitConverter : BaseValueConverter<LatexMathUnitConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (string)value;
            if (!string.IsNullOrEmpty(result))
            {
                return String.Concat(@"\left[{\thinspace\mathrm{" , result, @"}\thinspace}\right]");
            }
            return "";
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}

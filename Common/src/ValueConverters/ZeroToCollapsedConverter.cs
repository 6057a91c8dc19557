/*
 * Hides an element whose bound double is effectively zero and shows it otherwise, including when
 * the value is null. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Common.ValueConverters
{
    using Math = System.Math;
    public class ZeroToCollapsedConverter : BaseValueConverter<ZeroToCollapsedConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The threshold is 10^-2 = 0.01, so 0.005 and -0.009 collapse while 0.01 stays
            // visible. The value must be a boxed double, or the cast throws.
            if (value != null && Math.Abs((double)value) < Math.Pow(10, -2))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}

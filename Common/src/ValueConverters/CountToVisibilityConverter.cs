/*
 * Maps an int count to Visibility: a count of 0 or less collapses and a count above 0 shows. Both
 * parameter branches yield the same result, so the parameter does not change the outcome.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Common.ValueConverters
{
    public class CountToVisibilityConverter : BaseValueConverter<CountToVisibilityConverter>
    {

        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int; a null or other type makes this cast throw.
            var count = (int)value;

            if (parameter == null)
            {
                return count < 1 ? Visibility.Collapsed : Visibility.Visible;
            }

            return count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}

/*
 * Builds a Thickness from a List<double>, following the short margin forms. One value sets all
 * sides, two set left/right and then top/bottom, and four or more set left, top, right and bottom
 * from the first four. Null or an empty list gives a zero Thickness.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace Common.ValueConverters
{
    public class MarginConverter : BaseValueConverter<MarginConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new Thickness(0D);
            }

            var result = ((List<double>)value);

            switch (result.Count)
            {
                case 1:
                    return new Thickness(result[0]); 
                case 2:
                    // For example, {4, 8} gives Left 4, Top 8, Right 4, Bottom 8.
                    return new Thickness(result[0], result[1], result[0], result[1]);
                case 0:
                    return new Thickness(0D);
                default:
                    return new Thickness(result[0], result[1], result[2], result[3]);
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion

        #endregion
    }
}

/*
 * Maps a HorizontalAlignmentEnum value to the WPF HorizontalAlignment of the same name, with Left
 * for any value outside the four listed members. ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;

namespace Common.ValueConverters
{
    public class EnumToHorizontalAlignment : BaseValueConverter<EnumToHorizontalAlignment>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                value = HorizontalAlignment.Left;
            }

            // The value is unboxed as HorizontalAlignmentEnum, so the bound property must hold
            // that enum type; a different type makes this cast throw.
            switch (((HorizontalAlignmentEnum)value))
            {
                case HorizontalAlignmentEnum.Left:
                    return HorizontalAlignment.Left;
                case HorizontalAlignmentEnum.Center:
                    return HorizontalAlignment.Center;
                case HorizontalAlignmentEnum.Right:
                    return HorizontalAlignment.Right;
                case HorizontalAlignmentEnum.Stretch:
                    return HorizontalAlignment.Stretch;
                default:
                    // Left as the fallback means an unrecognised member still yields a valid
                    // alignment instead of an exception.
                    return HorizontalAlignment.Left;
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

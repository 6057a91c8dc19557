/*
 * Maps a VerticalAlignmentEnum value to the WPF VerticalAlignment of the same name. Top is the
 * fallback: Unknown and any value outside the listed members resolve to it, so an unrecognised
 * member never causes an exception here. ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;

namespace Common.ValueConverters
{
    public class EnumToVerticalAlignment : BaseValueConverter<EnumToVerticalAlignment>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                value = VerticalAlignment.Top;
            }

            // The bound value is unboxed as VerticalAlignmentEnum, so the bound property must hold
            // that enum type; a different type makes this cast throw.
            switch (((VerticalAlignmentEnum)value))
            {
                
                case VerticalAlignmentEnum.Bottom:
                    return VerticalAlignment.Bottom;
                case VerticalAlignmentEnum.Center:
                    return VerticalAlignment.Center;
                case VerticalAlignmentEnum.Top:
                    return VerticalAlignment.Top;
                case VerticalAlignmentEnum.Stretch:
                    return VerticalAlignment.Stretch;
                case VerticalAlignmentEnum.Unknown:
                    return VerticalAlignment.Top;
                default:
                    return VerticalAlignment.Top;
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

/*
 * Maps a TextAlignmentEnum to the WPF TextAlignment of the same name. Null, Unknown and any
 * unlisted value all resolve to Left. ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;

namespace Common.ValueConverters
{
    public class EnumToTextAlignment : BaseValueConverter<EnumToTextAlignment>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Replacing null with Left lets the unboxing cast below succeed and gives the same
                // result as Unknown.
                value = TextAlignmentEnum.Left;
            }

            // The bound value must be a boxed TextAlignmentEnum; another type makes this cast
            // throw.
            switch (((TextAlignmentEnum)value))
            {
                case TextAlignmentEnum.Left:
                    return TextAlignment.Left;
                case TextAlignmentEnum.Center:
                    return TextAlignment.Center;
                case TextAlignmentEnum.Right:
                    return TextAlignment.Right;
                case TextAlignmentEnum.Justify:
                    return TextAlignment.Justify;
                case TextAlignmentEnum.Unknown:
                    return TextAlignment.Left;
                default:
                    return TextAlignment.Left;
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

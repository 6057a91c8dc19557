/*
 * Maps a FontSize enum value to a point size, returned as a boxed int. Null is treated as Regular.
 * None gives null, while Unknown and any unlisted value give 14, the same size as Regular.
 * ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;
using FontSizeEnum = Common.Enum.FontSize;

namespace Common.ValueConverters
{
    public class EnumToFontSizeConverter : BaseValueConverter<EnumToFontSizeConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Replacing null with Regular means an unset property renders at 14 instead of
                // failing the unboxing cast below.
                value = FontSizeEnum.Regular;
            }
            
            switch (((FontSizeEnum)value))
            {
                // None is the only member that yields null rather than a size.
                case Enum.FontSize.None:
                    return null;
                case Enum.FontSize.XXSmall:
                    return 9;
                case Enum.FontSize.XSmall:
                    return 10;
                case Enum.FontSize.Small:
                    return 12;
                case Enum.FontSize.Regular:
                    return 14;
                case Enum.FontSize.Large:
                    return 18;
                case Enum.FontSize.XLarge:
                    return 22;
                case Enum.FontSize.XXLarge:
                    return 26;
                case Enum.FontSize.Unknown:
                    return 14;
                default:
                    return 14;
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

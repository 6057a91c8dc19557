/*
 * Maps a FontWeightEnum to a WPF FontWeight. Bold gives FontWeights.Bold, while Normal, null and
 * every other value give FontWeights.Normal. ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;

namespace Common.ValueConverters
{
    public class EnumToFontWeight : BaseValueConverter<EnumToFontWeight>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Substituting Normal for null lets the unboxing cast below succeed and keeps an
                // unset weight at the normal weight.
                value = FontWeightEnum.Normal;
            }

            switch (((FontWeightEnum)value))
            {
                case FontWeightEnum.Normal:
                    return FontWeights.Normal;
                case FontWeightEnum.Bold:
                    return FontWeights.Bold;
                default:
                    return FontWeights.Normal;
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

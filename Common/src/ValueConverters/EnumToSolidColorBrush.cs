/*
 * Turns a Color enum value into a Brush. For MaterialDesignBody and MaterialDesignPaper, it asks
 * the settings service resolved through IoC for GetTheme on each call and picks one of two hex
 * colours; Unknown follows MaterialDesignBody. None gives null, Transparent gives the shared
 * Brushes.Transparent, and the other members give fixed hex colours. ConvertBack always returns
 * null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Newtonsoft.Json;
using BrushConverter = System.Windows.Media.BrushConverter;
using Color = Common.Enum.Color;

namespace Common.ValueConverters
{
    public class EnumToSolidColorBrush : BaseValueConverter<EnumToSolidColorBrush>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Null is treated as MaterialDesignBody, so an unset colour follows the
                // theme-dependent body brush.
                value = Color.MaterialDesignBody;
            }

            switch (((Color)value))
            {
                case Color.MaterialDesignBody:
                    // GetTheme is read on every conversion rather than cached, so a theme change
                    // shows up the next time the binding re-evaluates. A new brush is also parsed
                    // from the hex string each time.
                    if (IoC.Get<IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#DDFFFFFF") as Brush;
                    }

                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#DD000000");
                case Color.MaterialDesignPaper:
                    if (IoC.Get<IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#FF303030") as Brush;
                    }

                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#FFfafafa");
                case Color.None:
                    return null;
                case Color.Transparent:
                    return Brushes.Transparent;
                case Color.PribeDexColor:
                    // Hex strings with six digits have no alpha byte and are parsed as fully
                    // opaque.
                    return new BrushConverter().ConvertFromString("#005597") as Brush;
                case Color.Orange:
                    return new BrushConverter().ConvertFromString("#FF7417") as Brush;
                case Color.Unknown:
                    if (IoC.Get<IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#DDFFFFFF") as Brush;
                    }

                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#DD000000");
                // Unlisted values use the same brush as PribeDexColor.
                default:
                    return new BrushConverter().ConvertFromString("#005597") as Brush;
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

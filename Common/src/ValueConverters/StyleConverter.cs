/*
 * Looks up a Style in the application resources using the bound value as the resource key. It
 * returns an empty string when the value is null or no resource is found. Binding to any target
 * type other than Style throws. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Common.ValueConverters
{
    public class StyleConverter : BaseValueConverter<StyleConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(Style))
            {
                throw new InvalidOperationException("The target must be a Style");
            }

            if (value != null)
            {
                // TryFindResource returns null for a missing key rather than throwing. A resource
                // found under the key that is not a Style makes the cast throw.
                var style = (Style)Application.Current.TryFindResource(value);
                if (style != null)
                {
                    return style;
                }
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

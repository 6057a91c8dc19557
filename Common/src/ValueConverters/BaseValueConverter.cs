/*
 * Base for value converters that can be used directly as XAML markup extensions. Subclasses supply
 * Convert and ConvertBack, and every markup use of a subclass returns one shared instance that is
 * created lazily.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Common.ValueConverters
{
    public abstract class BaseValueConverter<T> : MarkupExtension, IValueConverter where T : class, new()
    {
        /// <summary>
        /// There is one cached instance per closed generic type, because each T gets its own static
        /// field.
        /// </summary>
        private static T converter;

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new T());
        }
    }
}

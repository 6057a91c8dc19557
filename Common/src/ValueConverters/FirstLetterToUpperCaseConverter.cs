/*
 * Capitalises the first character of a bound string; for example, "pressure" becomes "Pressure".
 * Null and empty strings give an empty string. ConvertBack always returns null.
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public class FirstLetterToUpperCaseConverter : BaseValueConverter<FirstLetterToUpperCaseConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = ((string)value);

            if (string.IsNullOrEmpty(result))
            {
                return string.Empty;
            }
            
            var textArray = result.ToCharArray();
            // char.ToUpper uses the current culture, and only index 0 changes, so the rest of the
            // text keeps its case.
            textArray[0] = char.ToUpper(textArray[0]);
            return new string(textArray);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion

        #endregion
    }
}

/*
 * Turns a boolean into an integer. True gives 0, false or null gives the converter parameter as an
 * int, and a missing parameter always gives 0; e.g. false with parameter "8" returns 8.
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public class BooleanTrueToZeroOrParameterConverter : BaseValueConverter<BooleanTrueToZeroOrParameterConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                return 0;
            }

            return value != null && (bool)value ? 0 : System.Convert.ToInt32(parameter);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }

        #endregion

        #endregion
    }
}

/*
 * Picks one of three tooltip texts from ToolTipsLanguage for a nullable boolean, with a separate
 * text for null, true and false. A new ToolTipsLanguage is created on every conversion.
 * ConvertBack always returns null.
 */
using System;
using System.Globalization;
using Common.Language.ToolTips;

namespace Common.ValueConverters
{
    public class NullBooleanToToolTip : BaseValueConverter<NullBooleanToToolTip>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var toolTip = new ToolTipsLanguage();
            if (value == null)
            {
                return toolTip.NullBooleanToolTipNull;
            }
            // A non-null value must be a boxed bool; another type makes this cast throw.
            if (((bool)value) == true)
            {
                return toolTip.NullBooleanToolTipTrue;
            }
            return toolTip.NullBooleanToolTipFalse;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion

        #endregion
    }
}

/*
 * Resolves a TextStylesEnum value to a Style from the application's resources, using a key that
 * repeats the enum member's name. Null, Default and any value not listed give null without a
 * lookup. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.Enum;

namespace Common.ValueConverters
{
    public class EnumTextStyleConverter : BaseValueConverter<EnumTextStyleConverter>
    {
        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // The key is set by each listed case and read only after the switch. Cases without a
            // key return early, so the lookup never runs with it unassigned.
            string key;

            // The bound value must be a boxed TextStylesEnum; another type makes this cast throw.
            switch (((TextStylesEnum)value))
            {
                case TextStylesEnum.Default:
                    return null;
                // The button style uses its own style key.
                case TextStylesEnum.MaterialDesignButtonTextBlock:
                    key = "MaterialDesignButtonTextBlock";
                    break;
                case TextStylesEnum.MaterialDesignCaptionTextBlock:
                    key = "MaterialDesignCaptionTextBlock";
                    break;
                case TextStylesEnum.MaterialDesignBody2TextBlock:
                    key = "MaterialDesignBody2TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignSubtitle2TextBlock:
                    key = "MaterialDesignSubtitle2TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignSubtitle1TextBlock:
                    key = "MaterialDesignSubtitle1TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline6TextBlock:
                    key = "MaterialDesignHeadline6TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline5TextBlock:
                    key = "MaterialDesignHeadline5TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline4TextBlock:
                    key = "MaterialDesignHeadline4TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline3TextBlock:
                    key = "MaterialDesignHeadline3TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline2TextBlock:
                    key = "MaterialDesignHeadline2TextBlock";
                    break;
                case TextStylesEnum.MaterialDesignHeadline1TextBlock:
                    key = "MaterialDesignHeadline1TextBlock";
                    break;
                default:
                    return null;
            }
            
            // TryFindResource searches the application's resource dictionaries and returns null
            // instead of throwing when the key is absent, so a missing style resource yields null.
            // A resource that exists under the key but is not a Style makes the cast throw.
            return (Style)Application.Current.TryFindResource(key);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}

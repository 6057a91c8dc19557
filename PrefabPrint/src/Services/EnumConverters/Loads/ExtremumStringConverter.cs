/*
 * Turns an ExtremumType into a display label from MathLanguage words, with the first letter
 * upper-cased. For example, MaximumAbsolute becomes the Maximum word, a space, then the Absolute
 * word.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Math;
using Domain.Services.Enum;

namespace PrefabPrint.Services.EnumConverters.Loads
{
    public class ExtremumStringConverter
    {
        readonly MathLanguage mathLanguage = new MathLanguage(); 
        
        public String GetExtremumTypeString(ExtremumType extremumType)
        {
            switch (extremumType)
            {
                case ExtremumType.MaximumAbsolute:
                    return mathLanguage.Maximum.UppercaseFirst() + " " + mathLanguage.Absolute;
                case ExtremumType.Maximum:
                    return mathLanguage.Maximum.UppercaseFirst();
                case ExtremumType.Minimum:
                    return mathLanguage.Minimum.UppercaseFirst();
                default:
                    // Any value not listed, including an integer cast to the enum, throws instead
                    // of returning a label.
                    throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null);
            }
        }
    }
}

/*
 * Maps each LoadCombinationType to a display name taken from MechanicsLanguage, with the first
 * letter upper-cased. For Ultimate, Accident and AccidentSeismic the enum name and the language
 * term differ, because those three use the limit-state terms.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;

namespace PrefabPrint.Services.EnumConverters.Loads
{
    public class LoadCombinationStringConverter
    {
        /// <summary>
        /// One MechanicsLanguage instance per converter supplies every term returned below.
        /// </summary>
        readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage(); 
        public String GetLoadCombinationTypeName(LoadCombinationType loadCombinationType)
        {
            switch (loadCombinationType)
            {
                case LoadCombinationType.Characteristic:
                    return mechanicsLanguage.Characteristic.UppercaseFirst();
                case LoadCombinationType.Frequent:
                    return mechanicsLanguage.Frequent.UppercaseFirst();
                case LoadCombinationType.QuasiPermanent:
                    return mechanicsLanguage.QuasiPermanent.UppercaseFirst();
                case LoadCombinationType.Ultimate:
                    return mechanicsLanguage.UltimateState.UppercaseFirst();
                case LoadCombinationType.Accident:
                    return mechanicsLanguage.AccidentLimitState.UppercaseFirst();
                case LoadCombinationType.AccidentSeismic:
                     return mechanicsLanguage.SeismicLimitState.UppercaseFirst();
                default:
                    // Unlisted values throw ArgumentOutOfRangeException carrying the offending
                    // value, so a new combination type needs its own case here.
                    throw new ArgumentOutOfRangeException(nameof(loadCombinationType), loadCombinationType, null);
            }
        }
    }
}

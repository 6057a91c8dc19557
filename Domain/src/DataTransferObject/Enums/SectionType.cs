/*
 * Cross-section shape kinds, numbered explicitly from 0 so that Unknown is the default value; each
 * member carries a Description attribute with readable text.
 */
using System.ComponentModel;

namespace Domain.DataTransferObject.Enums
{
    public enum SectionType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Custom")]
        Custom = 1,
        [Description("I")]
        I = 2,
        [Description("U")]
        U = 3,
        [Description("Rectangular")]
        Rectangular = 4,
        [Description("Circle")]
        Circle = 5,
        [Description("L")]
        L = 6,
        [Description("LM")]
        LM = 7,
        [Description("DR")]
        DR = 8,
        /// <summary>
        /// This is the only member whose Description text differs from its identifier, so code that
        /// reads the name and code that reads the description get different strings here.
        /// </summary>
        [Description("Prefabricated steel sections")]
        PreFabricatedSteelSections = 9
    }
}

/*
 * Lists the material categories a model can carry; the members are numbered implicitly from 0, so
 * Unknown is the default value.
 */
namespace Domain.DataTransferObject.Enums;

public enum MaterialType
{
    Unknown,
    SteelRolled,
    SteelColdWorked,
    SteelWelded,
    Steel,
    Concrete,
    Timber,
    RecycledConcrete,
    LightWeightConcrete,
    Sandwich,
    Foam,
    Metal,
    Ordinary
}

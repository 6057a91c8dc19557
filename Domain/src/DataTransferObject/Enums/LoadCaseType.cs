/*
 * Load case categories with implicit values from 0, so Unknown is 0 and therefore the default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum LoadCaseType
    {
        Unknown,
        Permanent,
        PermanentSoil,
        Static,
        Imposed,
        Wind,
        Snow,
        Ice,
        Accident,
        Seismic,
        Dynamic,
        PrestressingLoad,
        InitialDistortion
    }
}

/*
 * Redistribution method choices, numbered implicitly 0 to 2, so the first member is the default
 * value.
 */
namespace Domain.DataTransferObject.Enums;

public enum RedistributionTypeEnum
{
    FEMDesign,
    PlasticOptimized,
    PlasticOptimizedStoreyMode
}

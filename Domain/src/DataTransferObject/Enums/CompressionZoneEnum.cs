/*
 * Compression zone options, numbered from 1, so the default value 0 names no member.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum CompressionZoneEnum
    {
        PlasticityClass = 1,
        ElasticityClass = 2,
        None = 3,
        WithReinforcement = 4,
        WithoutReinforcement = 5
    }
}

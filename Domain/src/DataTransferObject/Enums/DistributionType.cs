/*
 * Three distribution kinds with implicit values 0 to 2, so Trapeze is the default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum DistributionType
    {
        Trapeze,
        Elastic,
        Plastic
    }
}

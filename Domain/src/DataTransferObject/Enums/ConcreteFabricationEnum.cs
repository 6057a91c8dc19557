/*
 * Two fabrication kinds numbered from 1; the default value 0 is not a member.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ConcreteFabricationEnum
    {
        Prefabricated = 1,
        InSitu = 2
    }
}

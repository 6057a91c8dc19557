/*
 * Tests whether a load is present, with an overload that takes a number of decimals as its
 * tolerance; it is separate from the IForce type in Domain.Models.Dimension.FEMResult.
 */
namespace Domain.Interfaces
{
    public interface IForce
    {
        bool AnyLoad();

        bool AnyLoad(int decimals);
    }
}

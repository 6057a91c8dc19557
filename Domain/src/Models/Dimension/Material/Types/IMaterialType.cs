/*
 * Common base of IConcrete, ISteel and ITimber, adding only a settable Density.
 */
using Domain.DataTransferObject;

namespace Domain.Models.Dimension.Material.Types
{
    public interface IMaterialType : IModel
    {
        double Density { get; set; }
    }
}

/*
 * Two shear stiffness terms, XZ and YZ, used by fictitious shells.
 */
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IShearStiffnessFEM : ICloneable<IShearStiffnessFEM>
    {
        #region Properites

        double XZ { get; set; }
        double YZ { get; set; }

        #endregion
    }
}

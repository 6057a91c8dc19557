/*
 * Four stiffness terms, XX, XY, YY and GXY; fictitious shells use this type for both membrane and
 * flexural stiffness.
 */
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IMatrixStiffnessFEM : ICloneable<IMatrixStiffnessFEM>
    {
        #region Properties

        double XX { get; set; }
        double XY { get; set; }
        double YY { get; set; }
        double GXY { get; set; }
        #endregion
    }
}

/*
 * An element mark with a single settable Thickness; ISlabMark inherits it.
 */
namespace Domain.Models.Dimension.Mark
{
    public interface IThicknessMark : IElementMark
    {
        #region Properties
        double Thickness { get; set; }
        #endregion
    }
}

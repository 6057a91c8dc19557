/*
 * Groups a sequence of composite section parts into one combined section model.
 */
using System.Collections.Generic;

namespace Domain.Models.Dimension.Section.Composite
{
    public interface ISectionCompositeCombined : IModel
    {
        #region Properties

        IEnumerable<ISectionComposite> SectionComposition { get; set; }

        #endregion
    }
}

/*
 * A bar location mark that holds normal, two bending and rotation stiffness values directly,
 * whereas IBarMark refers to its start and end sections by Guid.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Stiffness;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.Section;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    public interface IFictitiousBarMark : IBarLocationMark
    {
        #region Properties
        double NormalStiffness { get; set; }
        double FirstAxisBendingStiffness { get; set; }
        double SecondAxisBendingStiffness { get; set; }
        double RotationStiffness { get; set; }
        #endregion

        /// <summary>
        /// Produces an ISection from the mark's stiffness properties; the return type is written
        /// with its full namespace.
        /// </summary>
        Domain.Models.Dimension.Section.ISection ConvertPropertiesToSection();
    }
}

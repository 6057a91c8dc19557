/*
 * Declares converting a slab record into a slab mark, and extracting the slab's contours.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements.MarkTypes
{
    public interface ISlabTypeConverterService : IMarkConverterService<ISlabMark>
    {
        /// <summary>
        /// alignmentSwitched is the same flag that
        /// IMarkConverterService.SetPhysicalAlignmentAndThickness takes.
        /// </summary>
        ISlabMark Convert(Slab_type slab, IElement element, IGeometry geometry, bool alignmentSwitched);
        List<Contour_type> GetGeometry(Slab_type slab);
    }
}

/*
 * Declares converting a panel record into a panel mark, and extracting the panel's contours.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Panels;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements.MarkTypes
{
    public interface IPanelTypeConverterService : IMarkConverterService<IPanelMark>
    {
        /// <summary>
        /// alignmentSwitched is the same flag that
        /// IMarkConverterService.SetPhysicalAlignmentAndThickness takes.
        /// </summary>
        IPanelMark Convert(Panel_type panel, IElement element, IGeometry geometry, bool alignmentSwitched);
        List<Contour_type> GetGeometry(Panel_type panel);
    }
}

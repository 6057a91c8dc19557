/*
 * Declares converting a virtual shell record into a fictitious shell mark, and extracting that
 * shell's contours.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Fictitious;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements.MarkTypes
{
    public interface IFictitiousShellTypeConverterService : IMarkConverterService<IFictitiousShellMark>
    {
        IFictitiousShellMark Convert(Virtual_shell_type shell, IElement element, IGeometry geometry);
        /// <summary>
        /// The contours come back as a List, the type that
        /// IEdgeTypeConverter.ConvertGeometryToTransformationMatrix takes.
        /// </summary>
        List<Contour_type> GetGeometry(Virtual_shell_type shell);
    }
}

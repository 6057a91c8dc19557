/*
 * Declares converting a cover record into a cover mark, and extracting the cover's contours.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements.MarkTypes
{
    public interface ICoverTypeConverterService : IMarkConverterService<ICoverMark>
    {
        ICoverMark Convert(Cover_type cover, IElement element, IGeometry geometry);
        /// <summary>
        /// The contours come back as a List, the type that
        /// IEdgeTypeConverter.ConvertGeometryToTransformationMatrix takes.
        /// </summary>
        List<Contour_type> GetGeometry(Cover_type cover);
    }
}

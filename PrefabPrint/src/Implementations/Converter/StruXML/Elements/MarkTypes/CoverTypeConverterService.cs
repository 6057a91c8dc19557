/*
 * Builds a cover mark from the element's mark GUID and name plus a geometry the caller has already
 * built. GetGeometry exposes the cover region's contours so the caller can convert them into that
 * geometry before calling Convert.
 */
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes
{
    public class CoverTypeConverterService : MarkConverterService<ICoverMark>, ICoverTypeConverterService
    {
        public ICoverMark Convert(Cover_type cover, IElement element, IGeometry geometry)
        {
            return AddCoverMark(element.MarkGuid, element.Name, geometry);
        }

        public List<Contour_type> GetGeometry(Cover_type cover)
        {
            return cover.Region.Contour;
        }

        private ICoverMark AddCoverMark(Guid guid, string name, IGeometry geometry)
        {
            var coverMark = NewMark<CoverMark>(ElementType.Cover, guid, name);
            coverMark.Geometry = geometry;

            return coverMark;
        }
    }
}

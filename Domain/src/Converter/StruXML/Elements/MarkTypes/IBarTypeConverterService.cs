/*
 * Declares conversion of real and virtual bar records into bar marks and fictitious bar marks. It
 * also reads each kind of record's edge and transformation matrix.
 */
using Common.Math;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.SectionMaterial;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements.MarkTypes
{
    public interface IBarTypeConverterService : IMarkConverterService<IBarMark>
    {
        /// <summary>
        /// Only the real-bar overload takes section materials; the virtual-bar overload builds its
        /// mark from the element and edge alone.
        /// </summary>
        IBarMark Convert(Bar_type bar, IElement element, IEdge edge, IEnumerable<ISectionMaterial> sectionMaterials);
        IFictitiousBarMark Convert(Virtual_bar_type bar, IElement element, IEdge edge);
        /// <summary>
        /// GetEdge and GetTransformationMatrix each have one overload per bar record kind, matching
        /// the two Convert overloads.
        /// </summary>
        Edge_type GetEdge(Bar_type bar);
        Edge_type GetEdge(Virtual_bar_type bar);
        Matrix3X3 GetTransformationMatrix(Bar_type bar);
        Matrix3X3 GetTransformationMatrix(Virtual_bar_type bar);
    }
}

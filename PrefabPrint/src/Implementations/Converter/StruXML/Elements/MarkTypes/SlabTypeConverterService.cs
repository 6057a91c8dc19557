/*
 * Turns a StruXML slab into a slab mark whose element type follows the slab's type. Only the first
 * slab part is read: its material, alignment, contour and first thickness value. The mark is
 * created through the base class's NewMark and then given the supplied geometry, thickness with
 * alignment, and material, in the same order as the panel converter.
 */
using System;
using System.Collections.Generic;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes
{
    public class SlabTypeConverterService : MarkConverterService<ISlabMark>, ISlabTypeConverterService
    {
        public ISlabMark Convert(Slab_type slab, IElement element, IGeometry geometry, bool alignmentSwitched)
        {
            var slabPart = slab.Slab_part[0];
            // Only the first thickness value is used; any further values in the list are ignored.
            var thickness = slab.Slab_part[0].Thickness[0].Val;
            return AddSlabMark(element.MarkGuid, element.Name, slab.Type, slabPart.Complex_material, thickness, 
                geometry, slabPart.Alignment, alignmentSwitched);
        }

        public List<Contour_type> GetGeometry(Slab_type slab)
        {
            // The contour comes from the first slab part, the same part Convert reads.
            return slab.Slab_part[0].Contour;
        }

        private ISlabMark AddSlabMark(Guid guid, string name, Slabtype slabType, string materialGuid, double thickness, 
            IGeometry geometry, Ver_align alignment, bool alignmentSwitched)
        {
            // The element type given to NewMark is chosen from the slab type, so a concrete slab
            // becomes SlabConcrete and an unlisted type becomes Slab.
            var mark = NewMark<SlabMark>(SlabTypeConverter(slabType), guid, name);
            mark.Geometry = geometry;
            SetPhysicalAlignmentAndThickness(ref mark, thickness, alignment, alignmentSwitched);
            SetMaterial(mark, materialGuid);
            return mark;
        }

        private static ElementType SlabTypeConverter(Slabtype slabType)
        {
            switch (slabType)
            {
                case Slabtype.Concrete:
                    return ElementType.SlabConcrete;
                case Slabtype.TimberFrame:
                    return ElementType.SlabTimberFrame;
                case Slabtype.Plate:
                    return ElementType.Plate;
                case Slabtype.Wall:
                    return ElementType.Wall;
                // Any other slab type maps to the generic Slab type.
                default:
                    return ElementType.Slab;
            }
        }

        public void SetMaterial(SlabMark mark, string materialGuid)
        {
            // As for panels, a null material falls back to the same fixed Guid, and a malformed
            // string makes the Guid constructor throw.
            mark.Material = materialGuid == null ? new Guid("35500000-0000-0000-0000-000000000000") : new Guid(materialGuid);
        }
    }
}

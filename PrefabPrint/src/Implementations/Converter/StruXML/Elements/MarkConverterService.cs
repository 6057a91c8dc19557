/*
 * Creates element marks and sets a slab-type mark's thickness and its single physical alignment
 * offset, a 2D point measured from the middle plane. Top and bottom are swapped depending on the
 * plate type and a switch flag.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Slabs;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using Color = System.Windows.Media.Color;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements
{
    public class MarkConverterService<TMark> : global::Domain.Converter.StruXML.Elements.IMarkConverterService<TMark> where TMark : IElementMark
    {
        public T NewMark<T>(ElementType type, Guid guid, string name) where T : IElementMark, new()
        {
            return new T { Type = type, Guid = guid, Name = name };
        }

        /// <summary>
        /// The flag is inverted for every type except ProfiledPlate. A non-profiled mark with
        /// alignmentSwitched false therefore ends with top and bottom swapped, while a
        /// ProfiledPlate is swapped only when the flag is true. Center never changes, and other
        /// values throw.
        /// </summary>
        public void SetPhysicalAlignmentAndThickness<T>(ref T mark, double thickness, Ver_align alignment, bool alignmentSwitched) where T : ISlabMark
        {
            if (mark.Type != ElementType.ProfiledPlate)
            {
                alignmentSwitched = !alignmentSwitched;
            }

            if (alignmentSwitched)
            {
                switch (alignment)
                {
                    case Ver_align.center:
                        break;
                    case Ver_align.top:
                        alignment =  Ver_align.bottom;
                        break;
                    case Ver_align.bottom:
                        alignment =  Ver_align.top;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            mark.Thickness = thickness;
            mark.PhysicalAlignment = new List<Point2D> { PhysicalAlignEdges(alignment, thickness) };
        }

        private Point2D PhysicalAlignEdges(Ver_align alignment, double thickness)
        {
            // The offset is half the thickness along Y. For thickness 0.2, top gives (0, 0.1) and
            // bottom gives (0, -0.1).
            switch (alignment)
            {
                case Ver_align.top:
                    return new Point2D(0, thickness / 2);

                case Ver_align.center:
                    return new Point2D(0, 0);

                case Ver_align.bottom:
                    return new Point2D(0, -thickness / 2);

                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }
    }
}

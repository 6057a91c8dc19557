/*
 * Declares mark helpers shared by the per-type mark converters. One creates a typed mark from its
 * element type, Guid and name; the other sets a slab mark's physical alignment and thickness.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Slabs;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Domain.Converter.StruXML.Elements
{
    public interface IMarkConverterService<TMark> where TMark : IElementMark
    {
        /// <summary>
        /// The new() constraint lets an implementation construct T directly.
        /// </summary>
        T NewMark<T>(ElementType type, Guid guid, string name) where T : IElementMark, new();
        /// <summary>
        /// The mark is passed by ref, so an implementation may replace the caller's variable.
        /// </summary>
        void SetPhysicalAlignmentAndThickness<T>(ref T mark, double thickness, Ver_align alignment, bool alignmentSwitched) where T : ISlabMark;
    }
}

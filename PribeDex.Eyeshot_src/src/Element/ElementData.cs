/*
 * Mutable holder for one element's ids, mark, name, material, section guids and dimensions. Its
 * fourteen properties match IElementViewPort one for one, but every property is settable and
 * nothing validates values.
 */
using Domain.DataTransferObject.Enums;
using System;

namespace PribeDex.Eyeshot_src.Element
{
    public class ElementData
    {
        public Guid ElementMarkGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public string ElementMark { get; set; }
        public int ElementId { get; set; }
        public string ElementName { get; set; }
        public Guid MaterialGuid { get; set; }
        public MaterialType TypeOfMaterial { get; set; }
        public Guid SectionGuid { get; set; }
        /// <summary>
        /// Start and end section guids sit beside SectionGuid, and nothing here keeps them
        /// consistent.
        /// </summary>
        public Guid BarStartSectionGuid { get; set; }
        public Guid BarEndSectionGuid { get; set; }
        public ElementType ElementType { get; set; }
        public double Height { get; set; }
        public double Thickness { get; set; }
        public double Width { get; set; }
    }
}

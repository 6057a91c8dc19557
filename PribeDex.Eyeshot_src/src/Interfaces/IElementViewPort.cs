/*
 * Read-only view of one element's ids, mark, name, material, section guids and dimensions. It
 * declares the same fourteen properties as ElementData, but with getters only.
 */
using Domain.DataTransferObject.Enums;
using System;

namespace PribeDex.Eyeshot_src.Interfaces
{
    public interface IElementViewPort
    {
        string ElementMark { get; }
        Guid ElementMarkGuid { get; }
        Guid ElementGuid { get; }
        int ElementId { get; }
        string ElementName { get; }
        Guid MaterialGuid { get; }
        MaterialType TypeOfMaterial { get; }
        Guid SectionGuid { get; }
        /// <summary>
        /// Bar start and end section guids are exposed separately from SectionGuid.
        /// </summary>
        Guid BarStartSectionGuid { get; }
        Guid BarEndSectionGuid { get; }
        ElementType ElementType { get; }
        double Height { get; }
        double Thickness { get; }
        double Width { get; }
    }
}

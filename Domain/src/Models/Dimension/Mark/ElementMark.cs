/*
 * Base mark holding an identifier, an element type and a name, and sorting the type into groups:
 * plane, FEM mark, FEM shell, physical plane, physical bar and physical. Derived marks override
 * MaximumElevationHeight and DeepCopy to add their own data.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using System;

namespace Domain.Models.Dimension.Mark;

/// <summary>
/// This class represents the three dimensional design model element mark.
/// </summary>
public class ElementMark : IElementMark
{
    public Guid Guid { get; set; }
    public ElementType Type { get; set; }
    public string Name { get; set; }

    public virtual double MaximumElevationHeight(IElement element) { return 0; }
    public bool IsPlane()
    {
        return Type == ElementType.Wall ||
               Type == ElementType.Plate ||
               Type == ElementType.ProfiledPlate ||
               Type == ElementType.Cover ||
               Type == ElementType.FictitiousShell;
    }
    /// <summary>
    /// True for every element type except Cover, including types that none of the other predicates
    /// list.
    /// </summary>
    public bool IsFEMMark()
    {
        return !(Type == ElementType.Cover);
    }
    public bool IsFEMShell() { return Type == ElementType.Wall ||
               Type == ElementType.Plate ||
               Type == ElementType.ProfiledPlate ||
               Type == ElementType.FictitiousShell;
    }
    public bool IsPhysicalPlane() {
        return Type == ElementType.Wall ||
               Type == ElementType.Plate ||
               Type == ElementType.ProfiledPlate; }
    public bool IsPhysicalBar() {
        return Type == ElementType.Beam ||
               Type == ElementType.Truss ||
               Type == ElementType.Column ||
               Type == ElementType.RebarAnchorage; }
    public bool IsPhysical() { return IsPhysicalPlane() || IsPhysicalBar(); }

    /// <summary>
    /// Copies only Guid, Name and Type; the double cast throws InvalidCastException unless a plain
    /// ElementMark can be cast to T.
    /// </summary>
    public virtual T DeepCopy<T>() where T : IElementMark
    {
        return (T)(IElementMark)new ElementMark()
        {
            Guid = Guid,
            Name = Name,
            Type = Type
        };
    }
}

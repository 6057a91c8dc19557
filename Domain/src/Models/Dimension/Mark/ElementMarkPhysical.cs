using Common.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Mark;

/// <summary>
/// Mark element is a class that defines common properties of all physical elements.
/// </summary>
public class ElementMarkPhysical : ElementMark, IPhysicalAlignment
{
    public IEnumerable<Point2D> PhysicalAlignment { get; set; } = [];

    /// <summary>
    /// Copies each alignment point, so the copy and the original do not share point objects.
    /// </summary>
    public override T DeepCopy<T>()
    {
        return (T)(IElementMark)new ElementMarkPhysical()
        {
            Guid = Guid,
            Name = Name,
            Type = Type,
            PhysicalAlignment = PhysicalAlignment
                .ToList()
                .ConvertAll(point2D => point2D.DeepCopy()),
        };
    }
}

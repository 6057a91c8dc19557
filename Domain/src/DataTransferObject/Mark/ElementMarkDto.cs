/*
 * Base mark data is a Guid, a type and a name. ElementMarkPhysicalDto adds a physical alignment as
 * 2D points, which BarMarkDto inherits.
 */
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.DataTransferObject.Mark
{
    public class ElementMarkDto
    {
        public Guid Guid { get; set; }
        public ElementType Type { get; set; }
        public string Name { get; set; }
    }

    public class ElementMarkPhysicalDto : ElementMarkDto
    {
        public IEnumerable<Point2D> PhysicalAlignment { get; set; }
    }
}

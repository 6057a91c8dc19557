/*
 * Places one element: MarkGuid points at its mark, while the placement, quaternion rotation,
 * storey Guid and the two flags belong to this element alone.
 */
using Common.Geometry;
using System;

namespace Domain.DataTransferObject.ElementDefinition
{
    public class ElementDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Guid MarkGuid { get; set; }
        public Guid Storey { get; set; }
        public bool IsStabilizingElement { get; set; }
        public bool IsElementPrinted { get; set; }
        public Point3D Placement { get; set; }
        public Quaternion Quaternion { get; set; }
    }
}

/*
 * A cover mark with a thickness, a material Guid and its own physical alignment points added; it
 * does not inherit ElementMarkPhysicalDto.
 */
using Domain.DataTransferObject.Mark.Covers;
using System;
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.DataTransferObject.Mark.Slabs
{
    public class SlabMarkDto : CoverMarkDto
    {
        public double Thickness { get; set; }
        public Guid Material { get; set; }
        public IEnumerable<Point2D> PhysicalAlignment { get; set; }
    }
}

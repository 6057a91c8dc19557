/*
 * Carries one grid line: its Guid, 2D start and end points, an Id with an IdIsLetter flag, and a
 * Prefix.
 */
using Common.Geometry;
using System;

namespace Domain.DataTransferObject.Axis
{
    public class GridLineDto
    {
        public Guid Guid { get; set; }
        public int Id { get; set; }
        public bool IdIsLetter { get; set; }
        public string Prefix { get; set; }
        public Point2D StartPoint { get; set; }
        public Point2D EndPoint { get; set; }
    }
}

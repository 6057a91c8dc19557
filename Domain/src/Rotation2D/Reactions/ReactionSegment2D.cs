/*
 * Pairs a normal load with an optional shear load on one edge segment and checks their capacity
 * together. The constructor makes the shear load use the normal load's Location object and
 * connection list, and point back to the normal load. All of them therefore share one location, so
 * SetStartPoint and SetEndPoint move the segment for both loads at once.
 */
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.Rotation2D.Loads.Line;
using System;
using System.Collections.Generic;

namespace Domain.Rotation2D.Reactions
{
    public class ReactionSegment2D : IVector<Point2D>, ILineSegment2DExtension, Common.FileManagement.ICloneable<ReactionSegment2D>
    {
        private ReactionSegment2D()
        {
        }

        /// <summary>
        /// ElementConnections is the same list object as normalLoad.EdgeConnections, so connections
        /// added through either appear in both.
        /// </summary>
        public ReactionSegment2D(ReactionNormalLoad2D normalLoad, ReactionShearLoad2D shearLoad = null)
        {
            NormalLoad = normalLoad;
            ShearLoad = shearLoad;
            Location = normalLoad.Location;
            ElementConnections = normalLoad.EdgeConnections;
            if (shearLoad is not null)
            {
                shearLoad.Location = normalLoad.Location;
                shearLoad.NormalLoad = normalLoad;
                shearLoad.EdgeConnections = normalLoad.EdgeConnections;
            }
        }

        public IList<ElementEdgeSelector> ElementConnections { get; private set; }
        public Location2D Location { get; private set; }
        public ReactionNormalLoad2D NormalLoad { get; private set; }
        public ReactionShearLoad2D ShearLoad { get; private set; }
        /// <summary>
        /// Not set by the public constructor; only DeepCopy assigns it.
        /// </summary>
        public Guid LoadCombinationGuid { get; private set; }
        /// <summary>
        /// A missing shear load is skipped; otherwise shear and normal capacity must both hold.
        /// </summary>
        public bool HasCapacity()
        {
            if (ShearLoad is not null && !ShearLoad.HasCapacity())
            {
                return false;
            }
            return NormalLoad.HasCapacity();
        }

        public Point2D GetStartPoint()
        {
            return this.Location.GetStartPoint();
        }

        public Point2D GetEndPoint()
        {
            return this.Location.GetEndPoint();
        }

        public void SetStartPoint(Point2D startPoint)
        {
            this.Location.SetStartPoint(startPoint);
        }

        public void SetEndPoint(Point2D endPoint)
        {
            this.Location.SetEndPoint(endPoint);
        }

        public Point2D GetDirection()
        {
            return Location.GetDirection();
        }

        public Line2D GetLine()
        {
            return Location.GetLine();
        }

        public LineSegment2D GetLineSegment()
        {
            return Location.GetLineSegment();
        }

        /// <summary>
        /// The copy gets its own location, connections and loads, shared with one another in the
        /// same way as those set up by the constructor.
        /// </summary>
        public ReactionSegment2D DeepCopy()
        {
            return new ReactionSegment2D(NormalLoad.DeepCopy(), ShearLoad?.DeepCopy())
            {
                LoadCombinationGuid = LoadCombinationGuid
            };
        }

        /// <summary>
        /// The copy shares the loads, Location and connection list with this segment.
        /// </summary>
        public ReactionSegment2D ShallowCopy()
        {
            return (ReactionSegment2D)this.MemberwiseClone();
        }
    }
}

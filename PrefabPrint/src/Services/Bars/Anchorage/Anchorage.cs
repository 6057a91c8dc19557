/*
 * Holds one reinforcement truss bar and the GUIDs of the shell elements its start and end connect
 * to, and answers geometric and design questions about it. The bar's local edge is moved to global
 * coordinates with the truss element's quaternion and placement. For an intersection with a
 * shell's outline, that global edge is projected further into the shell's local plane. Connection
 * checks compare the two stored GUIDs, and IsTwoWay also looks them up among the building's
 * physical shell marks. Force, coefficient and strength queries go to the injected design values
 * service together with this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Bars.Anchorage
{
    public class Anchorage : IAnchorage, ICloneable<IAnchorage>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IAnchorageDesignValues anchorageDesignValues;
        private readonly IBuildingSelector buildingSelector;

        public Anchorage(IUnitOfWork unitOfWork, IAnchorageDesignValues anchorageDesignValues, IBuildingSelector buildingSelector)
        {
            this.unitOfWork = unitOfWork;
            this.anchorageDesignValues = anchorageDesignValues;
            this.buildingSelector = buildingSelector;
        }

        /// <summary>
        /// Must be set before any geometric method or DeepCopy is called, since they all read its
        /// mark edge and its element's quaternion and placement.
        /// </summary>
        public IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarMark> Truss { get; set; }

        public Guid StartConnectedElementGuid { get; set; }

        public Guid EndConnectedElementGuid { get; set; }

        /// <summary>
        /// An endpoint outside the shell is taken as the reference, and the outline crossing
        /// nearest to it is returned. Null comes back when both endpoints lie inside the shell or
        /// when the segment crosses no edge of the outline.
        /// </summary>
        public Point2D FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(IElementDefinition<ICoverMark> shell)
        {
            var rebarLineSegment = BarsLineSegmentOnShellsLocalCoordinateSystem(shell.Element);
            Point2D startPoint = null;

            if (!shell.Mark.Geometry.IsPointInside(rebarLineSegment.Point1))
            {
                startPoint = rebarLineSegment.Point1;
            }

            // When both endpoints lie outside, this check runs last, so Point2 becomes the
            // reference.
            if (!shell.Mark.Geometry.IsPointInside(rebarLineSegment.Point2))
            {
                startPoint = rebarLineSegment.Point2;
            }

            if (startPoint is null)
            {
                return null;
            }

            var intersectionPoints = shell.Mark.Geometry.GetLineSegmentIntersections(rebarLineSegment);
            Point2D intersectionPoint = null;
            var length = double.MaxValue;

            // The first crossing is taken at once and then replaced by any closer one; crossings
            // at distances 3 and 1 from the reference yield the one at 1.
            foreach (var intersectionP in intersectionPoints)
            {
                if (intersectionPoint is null)
                {
                    intersectionPoint = intersectionP;
                }

                var distance = intersectionP.DistanceToPoint(startPoint);

                if (distance < length)
                {
                    length = distance;
                    intersectionPoint = intersectionP;
                }
            }

            return intersectionPoint;
        }

        /// <summary>
        /// Built from the first two global edge points, in stored order for the start and swapped
        /// for the end, so the two results point opposite ways; the vector is then scaled to unit
        /// length.
        /// </summary>
        public Point3D Direction(bool startPoint)
        {
            var points = Truss.Mark.Edge.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement).ToList();
            var vector = startPoint ? new Point3D(points[0], points[1]) : new Point3D(points[1], points[0]);
            return vector.ConvertToUnitVector();
        }

        /// <summary>
        /// Takes the two points of the edge's line segment and moves each from the truss's local
        /// system to global with the element's quaternion and placement.
        /// </summary>
        public LineSegment3D GetLineSegment3D()
        {
            var lineSegment = Truss.Mark.Edge.GetLineSegment();

            return LineSegment3D.NewLineSegment()
                .Point1(lineSegment.Point1.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement))
                .Point2(lineSegment.Point2.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement));
        }

        /// <summary>
        /// An end left at Guid.Empty matches when Guid.Empty is passed in.
        /// </summary>
        public bool IsConnectedToShell(Guid elementGuid)
        {
            if (StartConnectedElementGuid == elementGuid)
            {
                return true;
            }

            if (EndConnectedElementGuid == elementGuid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the point with both global endpoints through Point3D.Equals, so the result
        /// depends on how that type defines equality.
        /// </summary>
        public bool IsConnectedToPoint(Point3D point)
        {
            var lineSegment = GetLineSegment3D();

            if (point.Equals(lineSegment.Point1))
            {
                return true;
            }

            if (point.Equals(lineSegment.Point2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when both the start and end GUIDs are in the given set. ToDictionary throws
        /// ArgumentException if the input repeats a GUID.
        /// </summary>
        public bool IsConnectedInBothEnds(IEnumerable<Guid> elementGuid)
        {
            var guids = elementGuid.ToDictionary(x => x, x => x);
            if (!guids.ContainsKey(StartConnectedElementGuid))
            {
                return false;
            }

            if (!guids.ContainsKey(EndConnectedElementGuid))
            {
                return false;
            }

            return true;
        }

        public double GetDesignCompressionForce(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetDesignCompressionForce(this, loadCombinationGuid);
        }

        public double GetDesignTensionForce(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetDesignTensionForce(this, loadCombinationGuid);
        }

        public double GetPartialCoefficient(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetPartialCoefficient(this, loadCombinationGuid);
        }

        public double GetCharacteristicYieldStrength()
        {
            return anchorageDesignValues.GetCharacteristicYieldStrength(this);
        }

        public double GetYieldStrength(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetYieldStrength(this, loadCombinationGuid);
        }

        /// <summary>
        /// The empty-GUID checks run first, so the shell marks are only searched for ends that hold
        /// a GUID; both ends must belong to physical shell marks.
        /// </summary>
        public bool IsTwoWay()
        {
            if (StartConnectedElementGuid == Guid.Empty)
            {
                return false;
            }

            if (EndConnectedElementGuid == Guid.Empty)
            {
                return false;
            }

            if (!buildingSelector.Shells().GetPhysicalMarks().Any(x => x.Element.Guid == StartConnectedElementGuid))
            {
                return false;
            }

            if (!buildingSelector.Shells().GetPhysicalMarks().Any(x => x.Element.Guid == EndConnectedElementGuid))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bar Line Segment projected on the shell
        /// </summary>
        /// <param name="shell">Physical Element</param>
        /// <returns>Projected Line Segment on the shell</returns>
        private LineSegment2D BarsLineSegmentOnShellsLocalCoordinateSystem(IElement shell)
        {
            // With fewer than two global edge points there is no segment to project, so null is
            // returned.
            var points = Truss.Mark.Edge.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement).ToList();

            if (points.Count < 2)
            {
                return null;
            }

            // Each global point is turned into the shell's 2D plane with its quaternion and
            // shifted by its 2D placement, giving the coordinates the shell mark geometry is
            // tested in.
            var point1 = points[0].TransformToPoint2D(shell.Quaternion).Subtract(shell.GetPlacement2D());
            var point2 = points[1].TransformToPoint2D(shell.Quaternion).Subtract(shell.GetPlacement2D());

            return LineSegment2D.NewLineSegment()
                .Point1(point1)
                .Point2(point2);
        }

        /// <summary>
        /// The copy shares the injected services, copies both GUIDs and gets its own deep copy of
        /// Truss, so editing the copy's bar leaves this one unchanged.
        /// </summary>
        public IAnchorage DeepCopy()
        {
            return new Anchorage(unitOfWork, anchorageDesignValues, buildingSelector)
            {
                StartConnectedElementGuid = StartConnectedElementGuid,
                EndConnectedElementGuid = EndConnectedElementGuid,
                Truss = Truss.DeepCopy()
            };
        }
        /// <summary>
        /// MemberwiseClone copies fields only, so the clone and this instance reference the same
        /// Truss object.
        /// </summary>
        public IAnchorage ShallowCopy()
        {
            return (IAnchorage)MemberwiseClone();
        }
    }
}

/*
 * Holds a line load along one edge segment as a reaction between one or more element edges for one
 * load combination. Each constructor first fixes a Location, a LoadSegment with start and end
 * values, a compression flag for each end and an offset direction. Only then does it build
 * DefaultReaction from the maximum compression and tension, which read those values. Capacity
 * checks combine DefaultReaction with ConnectedReaction, which SetConnectedLoads builds from the
 * second edge connection. SelectPartOfReaction and DeepCopy produce new instances through the last
 * constructor.
 */
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;

namespace Domain.Rotation2D.Reactions
{
    public class ReactionNormalLoad2D : IReaction<ReactionNormalLoad2D>, ILineSegment2DLoad2D, ILineSegment2DExtension, Common.FileManagement.ICloneable<ReactionNormalLoad2D>
    {
        public Guid Guid { get; } = Guid.NewGuid();
        /// <summary>
        /// The first entry feeds DefaultReaction and the second feeds ConnectedReaction;
        /// ReactionSegment2D hands this same list object to its shear load, so in-place changes are
        /// seen by every holder.
        /// </summary>
        public List<ElementEdgeSelector> EdgeConnections { get; set; }
        public Location2D Location { get; }
        public ReactionNormalCapacity DefaultReaction { get; }
        public ReactionNormalCapacity ConnectedReaction { get; private set; }
        public LoadSegment2D LoadSegment { get; }
        public Guid LoadCombinationGuid { get; }
        /// <summary>
        /// True when that end counts as compression; an end whose value is near zero takes the flag
        /// of the other end, so a load starting from zero keeps one kind along its length.
        /// </summary>
        public bool IsStartValueCompression { get; private set; }
        public bool IsEndValueCompression { get; private set; }
        private readonly Point2D offsetDirection;

        private readonly IDecimalSettings decimalSettings = IoC.Get<IDecimalSettings>();
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager = IoC.Get<IDesignEdgeConnectionManager>();

        public ReactionNormalLoad2D(Guid loadCombinationGuid, ILineLoad3D lineLoad3D, Quaternion quaternion, bool contourClockwise, ElementEdgeSelector edgeConnection, Point2D offsetDirection)
        {
            this.offsetDirection = offsetDirection;
            LoadCombinationGuid = loadCombinationGuid;
            
            // A negative input value marks compression. A start smaller than 0.01 in size takes
            // the end's flag; only if the start is not that small is the end tested, so when both
            // are near zero only the start changes.
            IsStartValueCompression = lineLoad3D.StartValue < 0;
            IsEndValueCompression = lineLoad3D.EndValue < 0;
            if (Math.Abs(lineLoad3D.StartValue) < Math.Pow(10, -2))
            {
                IsStartValueCompression = IsEndValueCompression;
            }
            else if (Math.Abs(lineLoad3D.EndValue) < Math.Pow(10, -2))
            {
                IsEndValueCompression = IsStartValueCompression;
            }

            // The 3D end points are mapped by the inverse of the quaternion and then cast to
            // Point2D.
            Location = new Location2D((Point2D)lineLoad3D.Start.TransformPoint(quaternion.DeepCopy().Inverse()), (Point2D)lineLoad3D.End.TransformPoint(quaternion.DeepCopy().Inverse()));
            // A clockwise contour flips the sign of both values. When the point order is wrong,
            // the values are also swapped and negated so they follow the points after
            // FixPointOrder; e.g. start 2, end 5, counterclockwise, wrong order gives start -5 and
            // end -2.
            var sign = contourClockwise ? -1 : 1;
            LoadSegment = !Location.IsPointOrderWrong() ? new LoadSegment2D(decimalSettings, lineLoad3D.StartValue * sign, lineLoad3D.EndValue * sign, Location) : new LoadSegment2D(decimalSettings, -lineLoad3D.EndValue * sign, -lineLoad3D.StartValue * sign, Location);
            // The flags are swapped for the same reason, and this test runs before FixPointOrder
            // so the original point order is still seen.
            if (Location.IsPointOrderWrong())
            {
                (IsEndValueCompression, IsStartValueCompression) = (IsStartValueCompression, IsEndValueCompression);
            }
            EdgeConnections = new List<ElementEdgeSelector>() { edgeConnection };
            Location.FixPointOrder();
            // Built last because GetMaximumCompression and GetMaximumTension read LoadSegment and
            // both flags.
            DefaultReaction = new ReactionNormalCapacity(designEdgeConnectionManager, edgeConnection, loadCombinationGuid, GetMaximumCompression(), GetMaximumTension());
        }

        public ReactionNormalLoad2D(Guid loadCombinationGuid, IEdge edge, ILineDistribution lineDistribution,
            bool contourClockwise, ElementEdgeSelector edgeConnection, IElementDefinition<ICoverMark> element)
        {
            LoadCombinationGuid = loadCombinationGuid;
            // SetIsCompression reads Location, so Location must be set first.
            Location = new Location2D(edge, lineDistribution);
            SetIsCompression(lineDistribution);
            var sign = contourClockwise ? -1 : 1;
            LoadSegment = !Location.IsPointOrderWrong()
                ? new LoadSegment2D(decimalSettings, lineDistribution.y1 * sign, lineDistribution.y2 * sign, Location)
                : new LoadSegment2D(decimalSettings, -lineDistribution.y2 * sign, -lineDistribution.y1 * sign, Location);
            EdgeConnections = new List<ElementEdgeSelector>() { edgeConnection };
            Location.FixPointOrder();
            offsetDirection = Location.OffsetDirection(element);

            DefaultReaction = new ReactionNormalCapacity(designEdgeConnectionManager, edgeConnection, loadCombinationGuid, GetMaximumCompression(), GetMaximumTension());
        }

        public ReactionNormalLoad2D(Guid loadCombinationGuid, Location2D location, List<ElementEdgeSelector> edgeConnections)
        {
            Location = location;
            LoadCombinationGuid = loadCombinationGuid;
            // With no load given, both ends count as compression, the load is zero at both ends
            // and the offset direction is the segment direction rotated by π/2. First throws when
            // the list is empty.
            offsetDirection = Location.GetDirection().Rotate(Math.PI / 2);

            IsStartValueCompression = true;
            IsEndValueCompression = true;
            LoadSegment = new LoadSegment2D(decimalSettings, 0, 0, Location);
            EdgeConnections = edgeConnections;

            DefaultReaction = new ReactionNormalCapacity(designEdgeConnectionManager, edgeConnections.First(), loadCombinationGuid, GetMaximumCompression(), GetMaximumTension());
        }

        public ReactionNormalLoad2D(List<ElementEdgeSelector> edgeConnections, Location2D location, LoadSegment2D loadSegment, Guid loadCombinationGuid, bool isStartValueCompression, bool isEndValueCompression, Point2D offsetDirection)
        {
            this.offsetDirection = offsetDirection;
            IsEndValueCompression = isEndValueCompression;
            EdgeConnections = edgeConnections;
            Location = location;
            LoadSegment = loadSegment;
            LoadCombinationGuid = loadCombinationGuid;
            IsStartValueCompression = isStartValueCompression;
            // Indexing throws when edgeConnections is empty; ConnectedReaction is left unset.
            DefaultReaction = new ReactionNormalCapacity(designEdgeConnectionManager, EdgeConnections[0], loadCombinationGuid, GetMaximumCompression(), GetMaximumTension());
        }

        private void SetIsCompression(ILineDistribution lineDistribution)
        {
            // Here zero counts as compression, and the near-zero limit is 10 to the minus the
            // settings' decimal count. Both tests run, so when both ends are near zero the start
            // takes the end's flag and the end then takes that same flag back, leaving both with
            // the end's flag.
            IsStartValueCompression = lineDistribution.y1 <= 0;
            IsEndValueCompression = lineDistribution.y2 <= 0;
            if (Math.Abs(lineDistribution.y1) < Math.Pow(10, -decimalSettings.Values()))
            {
                IsStartValueCompression = IsEndValueCompression;
            }
            if (Math.Abs(lineDistribution.y2) < Math.Pow(10, -decimalSettings.Values()))
            {
                IsEndValueCompression = IsStartValueCompression;
            }

            // The swap keeps the flags with the values, which the constructor also swaps when the
            // point order is wrong; this runs before FixPointOrder.
            if (Location.IsPointOrderWrong())
            {
                (IsStartValueCompression, IsEndValueCompression) = (IsEndValueCompression, IsStartValueCompression);
            }
        }

        /// <summary>
        /// Returns the largest absolute value among the compression ends, or 0 when neither end is
        /// compression. E.g. start -3 flagged compression and end 4 flagged tension give
        /// compression 3 here and tension 4 from GetMaximumTension.
        /// </summary>
        public double GetMaximumCompression()
        {
            double maximumCompression = 0;
            if (IsStartValueCompression)
            {
                maximumCompression = Math.Abs(GetStartValue());
            }

            if (IsEndValueCompression)
            {
                maximumCompression = Math.Max(Math.Abs(GetEndValue()), maximumCompression);
            }

            return maximumCompression;
        }

        public double GetMaximumTension()
        {
            double maximumTension = 0;
            if (!IsStartValueCompression)
            {
                maximumTension = Math.Abs(GetStartValue());
            }

            if (!IsEndValueCompression)
            {
                maximumTension = Math.Max(Math.Abs(GetEndValue()), maximumTension);
            }

            return maximumTension;
        }

        /// <summary>
        /// Returns null unless exactly one end is compression. Each end is plotted as (its point's
        /// distance from the origin, its value), and the zero crossing of the line through them is
        /// found on the x axis. The point is then stepped from the start along the segment
        /// direction by that crossing minus the start's distance. E.g. distances 0 and 4 with
        /// values -2 and 2 cross at 2, giving the point 2 units from the start.
        /// </summary>
        public Point2D GetTensionCompressionZeroIntersection()
        {
            if (IsEndValueCompression == IsStartValueCompression)
            {
                return null;
            }
            var line = Line2D.NewLine()
                .StartPoint(GetStartPoint().GetLength(), GetStartValue())
                .EndPoint(GetEndPoint().GetLength(), GetEndValue());
            var xAxis = Line2D.NewLine().StartPoint(0, 0).EndPoint(1, 0);
            var length = line.GetIntersection(xAxis).ToleranceDefault().GetLength() - GetStartPoint().GetLength();
            return GetStartPoint().DeepCopy().Add(GetDirection().Scale(length));
        }

        /// <summary>
        /// A compression load below 0.001 always passes. Otherwise DefaultReaction must have
        /// capacity, and so must ConnectedReaction when it is set.
        /// </summary>
        public bool HasCompressionCapacity()
        {
            if (DefaultReaction.Compression.GetLoad() < Math.Pow(10, -3))
            {
                return true;
            }

            if (!DefaultReaction.Compression.HasCapacity())
            {
                return false;
            }

            if (ConnectedReaction is not null && !ConnectedReaction.Compression.HasCapacity())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same steps as HasCompressionCapacity, applied to tension.
        /// </summary>
        public bool HasTensionCapacity()
        {
            if (DefaultReaction.Tension.GetLoad() < Math.Pow(10, -3))
            {
                return true;
            }

            if (!DefaultReaction.Tension.HasCapacity())
            {
                return false;
            }

            if ((ConnectedReaction is not null) && !ConnectedReaction.Tension.HasCapacity())
            {
                return false;
            }

            return true;
        }

        public bool AnyLoad()
        {
            return LoadSegment.AnyLoad(decimalSettings.Values());
        }

        public bool AnyLoad(int decimals)
        {
            return LoadSegment.AnyLoad(decimals);
        }

        public double GetAverage()
        {
            return LoadSegment.GetAverage();
        }

        public double GetAverageAbsolute()
        {
            return LoadSegment.GetAverageAbsolute();
        }

        public double GetStartValue()
        {
            return LoadSegment.GetStartValue();
        }

        public double GetEndValue()
        {
            return LoadSegment.GetEndValue();
        }

        public Point2D GetStartPoint()
        {
            return Location.GetStartPoint();
        }

        public Point2D GetEndPoint()
        {
            return Location.GetEndPoint();
        }

        public bool IsForceConstant()
        {
            return LoadSegment.IsForceConstant();
        }

        public bool IsForceConstant(int decimals)
        {
            return LoadSegment.IsForceConstant(decimals);
        }

        public double GetResultant()
        {
            return LoadSegment.GetResultant();
        }

        public double GetResultantAbsolute()
        {
            return LoadSegment.GetResultantAbsolute();
        }

        public double GetLoadAtPoint(Point2D point)
        {
            return GetLoadAtPoint(point, 2);
        }

        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            return LoadSegment.GetLoadAtPoint(point, decimalTolerance);
        }

        /// <summary>
        /// Projects the point onto the infinite line. On the segment, the load at the projection is
        /// returned; off it, the value at the nearer end is returned, with ties going to the end
        /// point.
        /// </summary>
        public double GetLoadClosestToPoint(Point2D point)
        {
            var projectPoint = GetLine().NearestPointOnLine(point);

            if (this.IsOnSegment(projectPoint))
            {
                return GetLoadAtPoint(projectPoint);
            }

            var startPoint = GetStartPoint();
            var endPoint = GetEndPoint();

            var distanceStart = new Point2D(startPoint, projectPoint).GetLength();
            var distanceEnd = new Point2D(endPoint, projectPoint).GetLength();

            return distanceStart < distanceEnd ? GetStartValue() : GetEndValue();
        }

        /// <summary>
        /// Trapezoid area between the two points, or 0 when either lies off the segment; e.g. loads
        /// 2 and 4 three units apart give (2 + 4) * 3 / 2 = 9.
        /// </summary>
        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
            {
                return 0;
            }

            return (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) * new Point2D(point1, point2).GetLength() / 2;
        }

        /// <summary>
        /// With both ends compression, the full absolute resultant is returned. With one
        /// compression end, only the triangle from that end to the zero crossing counts, as its
        /// length times that end's value halved, keeping the value's sign; e.g. 2 units to the
        /// crossing with value 6 gives 6. When neither branch applies, the result is 0.
        /// </summary>
        public double GetCompressionResultantNoTension()
        {
            if (IsStartValueCompression && IsEndValueCompression)
            {
                return LoadSegment.GetResultantAbsolute();
            }
            if (IsStartValueCompression && LoadSegment.GetEndValue() < LoadSegment.GetStartValue())
            {
                return new Point2D(GetStartPoint(), LoadSegment.GetIntersectionPoint0()).GetLength() * GetStartValue() / 2;
            }
            if (IsEndValueCompression && LoadSegment.GetEndValue() > LoadSegment.GetStartValue())
            {
                return new Point2D(GetEndPoint(), LoadSegment.GetIntersectionPoint0()).GetLength() * GetEndValue() / 2;
            }
            return 0;
        }

        public Point2D GetResultantLocation()
        {
            return LoadSegment.GetResultantLocation();
        }

        public List<ElementEdgeSelector> GetConnections()
        {
            return EdgeConnections;
        }


        /// <summary>
        /// Both the compression and the tension checks must pass.
        /// </summary>
        public bool HasCapacity()
        {
            return HasCompressionCapacity() && HasTensionCapacity();
        }

        /// <summary>
        /// Reads EdgeConnections[1], so at least two connections are needed or indexing throws;
        /// returns this for chaining.
        /// </summary>
        public ReactionNormalLoad2D SetConnectedLoads(double compression, double tension)
        {
            ConnectedReaction = new ReactionNormalCapacity(designEdgeConnectionManager, EdgeConnections[1], LoadCombinationGuid, compression, tension);
            return this;
        }

        /// <summary>
        /// True with two or more connections; a null list gives false because the lifted comparison
        /// with null is false.
        /// </summary>
        public bool IsActionEqualReaction()
        {
            return 1 < EdgeConnections?.Count;
        }

        /// <summary>
        /// Joinable when the values at each end cancel to within 0.1 and both end points match
        /// under a tolerance argument of 1; e.g. start values 5 and -4.95 sum to 0.05 and pass.
        /// </summary>
        public bool IsJoinAble(ReactionNormalLoad2D other)
        {
            if (Math.Abs(GetStartValue() + other.GetStartValue()) > Math.Pow(10, -1))
            {
                return false;
            }

            if (Math.Abs(GetEndValue() + other.GetEndValue()) > Math.Pow(10, -1))
            {
                return false;
            }
            if (!GetStartPoint().Equals(other.GetStartPoint(), 1) || !GetEndPoint().Equals(other.GetEndPoint(), 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every given selector must equal one in EdgeConnections and the counts must match; order
        /// is not compared.
        /// </summary>
        public bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions)
        {
            var otherReactionsList = otherReactions.ToList();
            foreach (var other in otherReactionsList)
            {
                if (!EdgeConnections.Any(x => x.Equals(other)))
                {
                    return false;
                }
            }

            if (otherReactionsList.Count != EdgeConnections.Count)
            {
                return false;
            }

            return true;
        }

        public Point2D GetOffsetDirection()
        {
            return offsetDirection;
        }

        /// <summary>
        /// Throws, after logging, when either point lies off the segment. The values are read at 6
        /// decimals and are swapped with the points when their order is wrong.
        /// </summary>
        public ReactionNormalLoad2D SelectPartOfReaction(Point2D startPoint, Point2D endPoint)
        {
            if (!this.IsOnSegment(startPoint))
            {
                IoC.Logger.Error("Normal reaction start point not on line segment");
                throw new Exception("Normal reaction start point not on line segment");
            }
            if (!this.IsOnSegment(endPoint))
            {
                IoC.Logger.Error("Normal reaction end point not on line segment");
                throw new Exception("Normal reaction end point not on line segment");
            }

            var location = new Location2D(startPoint, endPoint);

            var valueStart = GetLoadAtPoint(startPoint, 6);
            var valueEnd = GetLoadAtPoint(endPoint, 6);

            if (location.IsPointOrderWrong())
            {
                (valueStart, valueEnd) = (valueEnd, valueStart);
                location.FixPointOrder();
            }

            var loadSegment = new LoadSegment2D(decimalSettings, valueStart, valueEnd, location);

            // An end's flag flips when its new value differs in sign from the matching end value
            // of this reaction. Connections are copied, while offsetDirection is passed on as the
            // same object.
            var isStartValueCompression = IsStartValueCompression;
            var isEndValueCompression = IsEndValueCompression;
            if (!valueStart.SameSign(GetStartValue()))
            {
                isStartValueCompression = !IsStartValueCompression;
            }
            if (!valueEnd.SameSign(GetEndValue()))
            {
                isEndValueCompression = !IsEndValueCompression;
            }

            return new ReactionNormalLoad2D(EdgeConnections.Select(elementEdgeSelector => elementEdgeSelector.DeepCopy()).ToList(), location, loadSegment, LoadCombinationGuid, isStartValueCompression, isEndValueCompression, offsetDirection);
        }

        /// <summary>
        /// Appends in place, so every object sharing this list, such as a ReactionSegment2D and its
        /// shear load, sees the new connection.
        /// </summary>
        public ReactionNormalLoad2D AddReaction(ElementEdgeSelector otherElement)
        {
            this.EdgeConnections.Add(otherElement);
            return this;
        }

        /// <summary>
        /// Compares LoadSegment, Location and connections; the Guid, compression flags, offset
        /// direction and load combination are ignored.
        /// </summary>
        public bool Equals(ReactionNormalLoad2D other)
        {
            if (other == null)
            {
                return false;
            }
            if (!LoadSegment.Equals(other.LoadSegment))
            {
                return false;
            }

            if (!Location.Equals(other.Location))
            {
                return false;
            }

            if (!ReactionsIsEqual(other.EdgeConnections))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The copy gets a new Guid and no ConnectedReaction, and its DefaultReaction is rebuilt
        /// from the copied values.
        /// </summary>
        public ReactionNormalLoad2D DeepCopy()
        {
            return new ReactionNormalLoad2D(EdgeConnections.Select(elementEdgeSelector => elementEdgeSelector.DeepCopy()).ToList(),
                Location.DeepCopy(), LoadSegment.DeepCopy(), LoadCombinationGuid, IsStartValueCompression, IsEndValueCompression, offsetDirection.DeepCopy());
        }

        /// <summary>
        /// The copy shares the connection list, Location, LoadSegment and both reactions with this
        /// object.
        /// </summary>
        public ReactionNormalLoad2D ShallowCopy()
        {
            return (ReactionNormalLoad2D)this.MemberwiseClone();
        }

        public Line2D GetLine()
        {
            return Location.GetLine();
        }

        public LineSegment2D GetLineSegment()
        {
            return Location.GetLineSegment();
        }

        public Point2D GetDirection()
        {
            return new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();
        }
    }
}

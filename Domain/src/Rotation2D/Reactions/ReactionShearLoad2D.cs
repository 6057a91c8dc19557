/*
 * Models a constant shear line reaction along one edge segment in the rotated 2D plane. It can be
 * built from a 3D line load turned into the plane, or from an edge and a line distribution. Its
 * shear capacity is the smallest of three values: the plastic limits of all its edge connections,
 * a friction limit from an attached normal load, and an upper concrete limit from the slab
 * material. The per-connection values are cached lazily, and AddReaction clears that cache when
 * connections are merged in. Copies go through a private constructor that recomputes the derived
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Interfaces;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Settings;
using Domain.UnitOfWork;

namespace Domain.Rotation2D.Reactions
{
    public class ReactionShearLoad2D : IReaction<ReactionShearLoad2D>, ILineSegment2DLoad2D, ILineSegment2DExtension,
                                       ILine2DExtensions, IDirection<Point2D>, IBox2DExtension, ILineLoad<Point2D>,
                                       IForce, IAverage, IEquatable<ReactionShearLoad2D>,
                                       ICloneable<ReactionShearLoad2D>
    {
        /// <summary>
        /// These fields back the repository lookups and capacity calculations; they are passed
        /// unchanged into every copy.
        /// </summary>
        private readonly IDecimalSettings         decimalSettings;
        private readonly IUnitOfWork              unitOfWork;
        private readonly IDesignEdgeConnectionManager
                                                  designEdgeConnectionManager;
        public Guid Guid { get; } = Guid.NewGuid();
        /// <summary>
        /// True when any of the edge connections is detached in the local Y direction under
        /// tension. It also decides which connections count for friction.
        /// </summary>
        private bool                              isDetached;
        public ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings,
                                   IDesignEdgeConnectionManager designEdgeConnectionManager,
                                   Guid loadCombinationGuid, ILineLoad3D lineLoad3D, Quaternion quaternion,
                                   ElementEdgeSelector edgeConnection, Point2D offsetDirection,
                                   bool isClockWise, IElementDefinition<ICoverMark> element)
        {
            this.decimalSettings            = decimalSettings;
            this.unitOfWork                 = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.offsetDirection = offsetDirection;
            this.element                     = element;
            // A single connection decides the detach state here; AddReaction can later switch it
            // on.
            isDetached = edgeConnection.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension;
            LoadCombinationGuid              = loadCombinationGuid;
            // The load is the negated average of the two end values, so start 2 and end 4 give -3.
            // The shear is therefore constant along the segment.
            double load           = -(lineLoad3D.StartValue + lineLoad3D.EndValue) / 2f;
            // The endpoints are mapped back into the plane with the inverse rotation. The inverse
            // is taken on a deep copy rather than on the caller's quaternion.
            Location              = new Location2D((Point2D) lineLoad3D.Start.TransformPoint(quaternion.DeepCopy().Inverse()),
                                                   (Point2D) lineLoad3D.End.TransformPoint(quaternion.DeepCopy().Inverse()));
            // The sign is fixed against the original point order before FixPointOrder reorders the
            // points. Continuing the example, -3 becomes 3 when the order is wrong, and turns back
            // to -3 when the edge is not clockwise.
            if (Location.IsPointOrderWrong()) load *= -1;
            if (!isClockWise) load                 *= -1;
            LoadSegment              = new LoadSegment2D(decimalSettings, load, load, Location);
            EdgeConnections          = new List<ElementEdgeSelector> {edgeConnection};
            Location.FixPointOrder();
            // This must come last, because the calculation reads element, unitOfWork and
            // LoadCombinationGuid, which are set above.
            upperPlasticShearLimit   = CalculateUpperPlasticShearLimit();
        }

        public ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings,
                                   IDesignEdgeConnectionManager designEdgeConnectionManager,
                                   Guid loadCombinationGuid, IEdge edge, ILineDistribution lineDistribution,
                                   ElementEdgeSelector edgeConnection, IElementDefinition<ICoverMark> element)
        {
            this.decimalSettings            = decimalSettings;
            this.unitOfWork                 = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.element                     = element;
            isDetached = edgeConnection.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension;
            LoadCombinationGuid              = loadCombinationGuid;
            // This constructor takes the plain average of y1 and y2 without negating it and has no
            // clockwise flip. Only a wrong point order changes the sign.
            double load           = (lineDistribution.y1 + lineDistribution.y2) / 2;
            Location              = new Location2D(edge, lineDistribution);
            if (Location.IsPointOrderWrong()) load *= -1;
            LoadSegment              = new LoadSegment2D(decimalSettings, load, load, Location);
            EdgeConnections          = new List<ElementEdgeSelector> {edgeConnection};
            Location.FixPointOrder();
            // The offset direction is derived only after the points are reordered, so it matches
            // the final orientation.
            offsetDirection          = Location.OffsetDirection(element);
            upperPlasticShearLimit   = CalculateUpperPlasticShearLimit();
        }

        private ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings,
                                    IDesignEdgeConnectionManager designEdgeConnectionManager,
                                    Location2D location, LoadSegment2D loadSegment, Guid loadCombinationGuid,
                                    List<ElementEdgeSelector> edgeConnections, Point2D offsetDirection,
                                    IElementDefinition<ICoverMark> element)
        {
            this.unitOfWork                 = unitOfWork;
            this.decimalSettings            = decimalSettings;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.offsetDirection             = offsetDirection;
            this.element                     = element;
            // A merged reaction counts as detached if any one of its connections is detached.
            isDetached = edgeConnections.Any(x => x.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension);
            Location              = location;
            LoadSegment           = loadSegment;
            LoadCombinationGuid   = loadCombinationGuid;
            EdgeConnections       = edgeConnections;
            upperPlasticShearLimit = CalculateUpperPlasticShearLimit();
        }

        /// <summary>
        /// Fixed at construction. It depends only on the element and the load combination, so
        /// adding connections leaves it unchanged.
        /// </summary>
        private readonly double                         upperPlasticShearLimit;
        
        /// <summary>
        /// Settable so that SelectPartOfReaction can give a copy a shorter span.
        /// </summary>
        public Location2D                               Location      { get; set; }
        public LoadSegment2D                            LoadSegment   { get; }
        public Guid                                     LoadCombinationGuid    { get; }
        public List<ElementEdgeSelector>                EdgeConnections { get; set; }
        private readonly Point2D offsetDirection;

        public bool                                     IsDetachedTension()
            => isDetached;

        private double? plasticShearDesignValue;
        private double? shearDesignValue;
        private double? frictionCoefficient;
        private readonly IElementDefinition<ICoverMark> element;
        public IElementDefinition<ICoverMark> GetElement() => element;

        public double UpperShearLimit() => upperPlasticShearLimit;

        /// <summary>
        /// The constructors create equal start and end values, so the start value stands for the
        /// whole segment.
        /// </summary>
        public double GetShearForcePerUnitLength() => LoadSegment.GetStartValue();
        /// <summary>
        /// True only if at least one connection reported a plastic limit below the 10^6 cap.
        /// </summary>
        public bool HasShearLimit() => GetPlasticLimit() < Math.Pow(10, 6);

        public ReactionNormalLoad2D NormalLoad { get; set; }

        public Point2D GetOffsetDirection() => offsetDirection;

        public double GetPlasticLimit()
        {
            // This takes the minimum over all connections. Appending 10^6 keeps Min from throwing
            // on an empty list, and it caps the result at 10^6. The value stays cached until
            // AddReaction clears it.
            if (!plasticShearDesignValue.HasValue)
                plasticShearDesignValue = EdgeConnections
                                         .Select(elementEdgeSelector => designEdgeConnectionManager.ShearPlasticLimit(
                                                     elementEdgeSelector.GetElementGuid(),
                                                     elementEdgeSelector.GetLineIndex()))
                                         .Concat(new[] {Math.Pow(10, 6)})
                                         .Min();
            return plasticShearDesignValue.Value;
        }

        public double GetMinimumDesignValue()
        {
            // The value is recomputed on every call, so a NormalLoad assigned later is taken into
            // account.
            double minimumDesignValue = GetPlasticLimit();
            if (NormalLoad is { })
            {
                // The friction limit is the compression resultant times the friction coefficient,
                // spread over the length. For example, 200 × 0.6 / 2 gives 60; with a plastic
                // limit of 80 and an upper limit of 70, the result is 60.
                minimumDesignValue = Math.Min(minimumDesignValue,
                                              NormalLoad.GetCompressionResultantNoTension() * GetFrictionCoefficient() /
                                              Location.GetLength());
            }

            shearDesignValue = Math.Min(minimumDesignValue, upperPlasticShearLimit);
            return shearDesignValue.Value;
        }

        public double GetFrictionCoefficient()
        {
            if (!frictionCoefficient.HasValue)
            {
                // The edge connections are loaded from the repository. ToList runs all lookups
                // before the filter keeps only connections detached in the local Y direction under
                // tension.
                IEnumerable<IEdgeConnection> edgeConnectionDetached = EdgeConnections
                                                                     .Select(elementEdgeSelector =>
                                                                                 unitOfWork
                                                                                    .EdgeConnectionRepository
                                                                                    .Get(elementEdgeSelector
                                                                                        .GetEdgeConnectionGuid()))
                                                                     .ToList()
                                                                     .Where(x => x.Detach ==
                                                                                 DetachEnum.YLocalDirectionTension);

                // With no detached connections the coefficient is 1.0. With 0.6 and 0.8 it is 0.6.
                // Any value above 1 is capped at 1.
                frictionCoefficient = edgeConnectionDetached.Select(x => x.FrictionCoefficient).Concat(new[] {1.0})
                                                            .Min();
            }

            return frictionCoefficient.Value;
        }

        public bool              AnyLoad()                                                     => LoadSegment.AnyLoad();
        public Line2D            GetLine()                                                     => Location.GetLine();
        public LineSegment2D     GetLineSegment()                                              => Location.GetLineSegment();
        public bool              AnyLoad(int decimals)                                         => LoadSegment.AnyLoad(decimals);
        public double            GetAverage()                                                  => LoadSegment.GetAverage();
        public double            GetAverageAbsolute()                                          => LoadSegment.GetAverageAbsolute();
        public double            GetStartValue()                                               => LoadSegment.GetStartValue();
        public double            GetEndValue()                                                 => LoadSegment.GetEndValue();
        public Point2D           GetStartPoint()                                               => Location.GetStartPoint();
        public Point2D           GetEndPoint()                                                 => Location.GetEndPoint();
        public bool              IsForceConstant()                                             => LoadSegment.IsForceConstant();
        public bool              IsForceConstant(int decimals)                                 => LoadSegment.IsForceConstant(decimals);
        public double            GetResultant()                                                => LoadSegment.GetResultant();
        public double            GetResultantAbsolute()                                        => LoadSegment.GetResultantAbsolute();
        public double            GetLoadAtPoint(Point2D point)                                 => GetLoadAtPoint(point, 2);
        public double            GetLoadAtPoint(Point2D point, int decimalTolerance)           => LoadSegment.GetLoadAtPoint(point, decimalTolerance);
        public double            GetLoadClosestToPoint(Point2D point)
        {
            // The point is projected onto the infinite line. When the projection lies off the
            // segment, the value at the nearer endpoint is used.
            Point2D intercept = GetLine().NearestPointOnLine(point);
            if (this.IsOnSegment(intercept))
                return GetLoadAtPoint(intercept);
            return new Point2D(GetStartPoint(), intercept).GetLength() < new Point2D(GetEndPoint(), intercept).GetLength() ? GetStartValue() : GetEndValue();
        }
        public double            GetResultantBetweenPoints(Point2D   point1, Point2D point2, int decimalTolerance) {
            // Either point off the segment gives 0. Otherwise the trapezoid rule applies: loads 4
            // and 6 over a distance of 2 give 10.
            if (!this.IsOnSegment(point1,decimalTolerance) || !this.IsOnSegment(point2,decimalTolerance))
                return 0;
            return (GetLoadAtPoint(point1,decimalTolerance) + GetLoadAtPoint(point2,decimalTolerance)) / 2 * new Point2D(point1, point2).GetLength();
        }

        public Point2D GetResultantLocation() => LoadSegment.GetResultantLocation();

        public List<ElementEdgeSelector> GetConnections()
            => EdgeConnections;

        /// <summary>
        /// The 0.01 tolerance keeps loads equal to the capacity, up to rounding, from failing.
        /// </summary>
        public bool HasCapacity()
            => Math.Abs(GetShearForcePerUnitLength()) <=
               GetMinimumDesignValue() + Math.Pow(10, -2);

        public bool IsShearLimitUpperLimit()
        {
            // The first test is true when the upper limit is below the average absolute load per
            // length. The second is true when the upper limit is the value that governs in
            // GetMinimumDesignValue.
            if (upperPlasticShearLimit < GetResultantAbsolute() / this.GetLength())
                return true;
            return Math.Abs(GetMinimumDesignValue() - upperPlasticShearLimit) < Math.Pow(10, -6);
        }

        /// <summary>
        /// Several connections mean the same shear is shared between joined elements. A null list
        /// gives false.
        /// </summary>
        public bool IsActionEqualReaction() => EdgeConnections?.Count > 1;

        public bool IsJoinAble(ReactionShearLoad2D other)
        {
            // Two reactions can be joined when both are constant, equal and opposite, and span the
            // same endpoints. For example, 5 and -5.05 sum to 0.05, which is within the 0.1 limit.
            if (!IsForceConstant() || !other.IsForceConstant()) return false;

            if (Math.Abs(GetStartValue() + other.GetStartValue()) > Math.Pow(10, -1))
                return false;
            // The 1 passed to Equals is the tolerance argument for both endpoint comparisons.
            if (!GetStartPoint().Equals(other.GetStartPoint(), 1) || !GetEndPoint().Equals(other.GetEndPoint(), 1))
                return false;
            return true;
        }


        public bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions)
        {
            List<ElementEdgeSelector> list = otherReactions.ToList();
            // Every selector in the other list must also be in this list. Duplicates are not
            // counted separately, so lists of equal length with different repetitions can still
            // compare equal.
            foreach (ElementEdgeSelector elementEdgeSelector in list)
            {
                if (!EdgeConnections.Any(x => x.Equals(elementEdgeSelector)))
                    return false;
            }

            if (list.Count != EdgeConnections.Count)
                return false;

            return true;
        }

        public ReactionShearLoad2D SelectPartOfReaction(Point2D startPoint, Point2D endPoint)
        {
            // Both points must lie on the current segment. Otherwise the error is logged and an
            // exception is thrown.
            if (!this.IsOnSegment(startPoint))
            {
                IoC.Logger.Error("Shear reaction start point not on line segment");
                throw new Exception("Shear reaction start point not on line segment");
            }
            if (!this.IsOnSegment(endPoint))
            {
                IoC.Logger.Error("Shear reaction end point not on line segment");
                throw new Exception("Shear reaction end point not on line segment");
            }
            Location2D location2D = new(startPoint, endPoint);
            // The copy keeps the per-length load and replaces only the location, so the original
            // reaction is left unchanged.
            var reaction = DeepCopy();
            reaction.Location = location2D;
            return reaction;
        }

        public ReactionShearLoad2D AddReaction(ElementEdgeSelector otherElement)
        {
            // The connection is added to this object's list, and that list is shared with any
            // ShallowCopy.
            EdgeConnections.Add(otherElement);
            isDetached |= otherElement.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension;
            // Clearing the caches makes the next capacity calls include the added connection's
            // limits and friction.
            plasticShearDesignValue = null;
            shearDesignValue        = null;
            frictionCoefficient     = null;
            return this;
        }

        public Point2D GetDirection()
            => new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();

        public bool Equals(ReactionShearLoad2D other)
        {
            // The comparison covers load, location, the connection set and offset direction. It
            // ignores Guid, NormalLoad and cached values.
            if (other is null)
                return false;
            if (!LoadSegment.Equals(other.LoadSegment)) return false;
            if (!Location.Equals(other.Location))return false;
            if (!ReactionsIsEqual(other.EdgeConnections))return false;
            if (!offsetDirection.Equals(other.GetOffsetDirection())) return false;
            return true;
        }

        private double CalculateUpperPlasticShearLimit()
        {
            // Only concrete slab material yields a finite value: the repository's upper shear
            // limit times slab thickness times 1000.
            if (element.HasMaterial())
            {
                ISlabMark         slabMark = element.CastMark<ISlabMark>();
                IMaterial         material = unitOfWork.MaterialRepository.Get(slabMark.Material);
                if (material.MaterialType == MaterialType.Concrete)
                {
                    LoadCombinationType loadCombinationType =
                        unitOfWork.LoadCombinationRepository.Get(LoadCombinationGuid).LoadCombinationType;
                    return unitOfWork.ConcreteMaterialRepository.UpperShearLimit(material.MaterialPropertyGuid,
                                                                                 unitOfWork.OtherProjectInformationRepository
                                                                                    .GetNationalAnnex(),
                                                                                 loadCombinationType) *
                           slabMark.Thickness *
                           1000;
                }
            }

            // The maximum double never wins the Math.Min in GetMinimumDesignValue, so there the
            // limit does not apply.
            return double.MaxValue;
        }

        public ReactionShearLoad2D DeepCopy()
        {
            // Each selector is copied, so AddReaction on the copy leaves this object's list
            // untouched.
            List<ElementEdgeSelector> edgeConnections =
                EdgeConnections.Select(elementEdgeSelector => elementEdgeSelector.DeepCopy()).ToList();

            // The private constructor recomputes isDetached and the upper limit. The copy gets a
            // new Guid, no NormalLoad and empty caches.
            return new ReactionShearLoad2D(unitOfWork,
                                           decimalSettings,
                                           designEdgeConnectionManager,
                                           Location.DeepCopy(),
                                           LoadSegment.DeepCopy(),
                                           LoadCombinationGuid,
                                           edgeConnections,
                                           offsetDirection,
                                           element.DeepCopy());
        }

        /// <summary>
        /// MemberwiseClone shares the EdgeConnections list, Location and NormalLoad with the
        /// original, but the cache fields are separate copies.
        /// </summary>
        public ReactionShearLoad2D ShallowCopy()
            => (ReactionShearLoad2D) MemberwiseClone();

        public BoundingBox2D GetBoundingBox2D() => Location.GetBoundingBox2D();
    }
}

/*
 * Represents one edge of a cover element together with its stored dimension results, and balances
 * line forces across joints between elements. The constructor loads the results for the element
 * and line index and places the edge in global coordinates. It then builds a local frame: X along
 * the edge, Y perpendicular to it in the element plane, and Z as their cross product.
 * GetForceX/Y/Z turn the stored distributions for a load combination into 3D line loads.
 * FixEquilibriumBetweenElements, GetLoadExternalPlanes and GetSupportLoad gather such loads from
 * other edges, project them onto this frame with SelectLineLoadsOnEdge, clip them to this edge and
 * merge them; only FixEquilibriumBetweenElements writes the merge back into a stored result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.Models;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Converters.FEMDesignResults.FixEquilibrium
{
    public class DimensionResult3D : ILineSegment3DExtension, ILine3DExtensions, IDirection3D, IBox3DExtension,
        ITextTableBuilder<DimensionResult3D>, ICloneable<DimensionResult3D>
    {
        /// <summary>
        /// Edge start in global coordinates; every distance along the edge (x1, x2 in a
        /// distribution) is measured from here.
        /// </summary>
        private readonly Point3D startPoint;
        private readonly Point3D globalX;
        private readonly Point3D globalY;
        private readonly Point3D globalZ;
        private readonly LineSegment3D lineSegment;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementDefinition<ICoverMark> element;
        private readonly bool isClockwise;
        private readonly IEdge edge;
        private readonly int lineIndex;
        /// <summary>
        /// Stored results for this element and edge index, matched to load combinations by
        /// LoadCombinationGuid; code that needs a first entry checks Any beforehand.
        /// </summary>
        private readonly IEnumerable<IDimensionResult> result;
        private readonly IEdgeConnection edgeConnection;
        /// <summary>
        /// Only used to invert the outcome of IsPdfReaction.
        /// </summary>
        private readonly bool isHole;

        public DimensionResult3D(IUnitOfWork unitOfWork, IElementDefinition<ICoverMark> element,
            bool isClockwise, IEdge edge, int lineIndex, bool isHole)
        {
            this.unitOfWork = unitOfWork;
            this.element = element;
            this.isClockwise = isClockwise;
            this.edge = edge;
            this.lineIndex = lineIndex;
            this.isHole = isHole;
            // The lookups below read element, so it must be assigned first; GetQuaternion also
            // goes through it.
            result = unitOfWork.DimensionResultRepository.GetDimensionResults(element.Element.Guid, lineIndex);


            // Edge end points are 2D in the element's local plane; the element quaternion rotates
            // them and its placement moves them into global coordinates.
            startPoint = edge.GetStartPoint2D().TransformLocalToGlobal(GetQuaternion(), element.Element.Placement);
            var endPoint = edge.GetEndPoint2D().TransformLocalToGlobal(GetQuaternion(), element.Element.Placement);
            lineSegment = LineSegment3D.NewLineSegment().Point1(startPoint).Point2(endPoint);

            var dir = new Point2D(edge.GetStartPoint2D(), edge.GetEndPoint2D()).ConvertToUnitVector();
            // The normal side depends on winding: a clockwise edge takes the counter-clockwise
            // normal and the other the clockwise one, so Y lies on the same side of the outline
            // whichever way it is wound.
            var dir2 = isClockwise ? dir.GetPerpendicularCounterClockwise() : dir.GetPerpendicularClockwise();

            globalX = new Point3D(startPoint, endPoint).ConvertToUnitVector();
            // Transformed with a zero origin, so only the rotation applies and globalY stays a
            // direction rather than a point.
            globalY = dir2.TransformLocalToGlobal(GetQuaternion(), new Point3D());
            // Computed on a copy so globalX keeps the edge direction; Z is normal to the element
            // plane, with its sign set by the X-then-Y order.
            globalZ = globalX.DeepCopy().CrossProduct(globalY);
            edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
        }

        public IEdgeConnection GetEdgeConnection()
        {
            return edgeConnection;
        }

        public IElementDefinition<ICoverMark> GetElement()
        {
            return element;
        }

        public bool IsClockwise()
        {
            return isClockwise;
        }

        public Guid GetElementGuid()
        {
            return element.Element.Guid;
        }

        /// <summary>
        /// Returns X loads, then Y loads, then Z loads; an unknown combination gives an empty list.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetAllForce(Guid loadCombinationGuid)
        {
            var list = new List<ILineLoad3D>();
            list.AddRange(GetForceX(loadCombinationGuid));
            list.AddRange(GetForceY(loadCombinationGuid));
            list.AddRange(GetForceZ(loadCombinationGuid));
            return list;
        }

        /// <summary>
        /// Each stored X distribution becomes a load along this edge acting along -globalX, as set
        /// in LineDistributionToLoad; distributions that carry no load are dropped.
        /// </summary>
        public IList<ILineLoad3D> GetForceX(Guid loadCombinationGuid)
        {
            var loads = new List<ILineLoad3D>();
            var dimensionResults = GetLoadCombination(loadCombinationGuid);
            if (dimensionResults == null) return loads;

            foreach (var dimensionResult in dimensionResults)
            foreach (var x in dimensionResult.ForceDistribution.X)
            {
                var load = LineDistributionToLoad(x, globalX);
                if (load.AnyLoad()) loads.Add(load);
            }

            return loads;
        }

        /// <summary>
        /// Same as GetForceX, with globalY as the axis.
        /// </summary>
        public IList<ILineLoad3D> GetForceY(Guid loadCombinationGuid)
        {
            var loads = new List<ILineLoad3D>();
            var dimensionResults = GetLoadCombination(loadCombinationGuid);
            if (dimensionResults == null) return loads;

            foreach (var dimensionResult in dimensionResults)
            foreach (var x in dimensionResult.ForceDistribution.Y)
            {
                var load = LineDistributionToLoad(x, globalY);
                if (load.AnyLoad()) loads.Add(load);
            }

            return loads;
        }

        /// <summary>
        /// Same as GetForceX, with globalZ as the axis.
        /// </summary>
        public IList<ILineLoad3D> GetForceZ(Guid loadCombinationGuid)
        {
            var loads = new List<ILineLoad3D>();
            var dimensionResults = GetLoadCombination(loadCombinationGuid);
            if (dimensionResults == null) return loads;

            foreach (var dimensionResult in dimensionResults)
            foreach (var x in dimensionResult.ForceDistribution.Z)
            {
                var load = LineDistributionToLoad(x, globalZ);
                if (load.AnyLoad()) loads.Add(load);
            }

            return loads;
        }

        public Quaternion GetQuaternion()
        {
            return element.Element.Quaternion;
        }

        /// <summary>
        /// Checks the component of globalY along the element's up vector. If that is below 1e-6 in
        /// size, the left vector decides instead. A negative component gives true for an outer edge
        /// and false for a hole; zero or positive gives the reverse.
        /// </summary>
        public bool IsPdfReaction()
        {
            var yDir = GetQuaternion().GetUpVector().DotProduct(globalY);
            if (Math.Abs(yDir) < Math.Pow(10, -6)) yDir = GetQuaternion().GetLeftVector().DotProduct(globalY);

            if (yDir < 0) return !isHole;
            return isHole;
        }

        /// <summary>
        /// Sums the Y resultants within each load combination and keeps the largest absolute sum;
        /// with no results it returns 0. Example: resultants 3 and -5 in one combination give 2.
        /// </summary>
        public double GetMaximumAbsoluteNormalForceResultant()
        {
            var max = 0.0;
            foreach (var dimensionResult in result)
            {
                var yResultant = dimensionResult.ForceDistribution.Y
                    .Sum(lineDistribution => lineDistribution.GetResultant());

                max = Math.Max(max, Math.Abs(yResultant));
            }

            return max;
        }

        /// <summary>
        /// Adds to this edge's stored distributions the forces carried by coinciding edges of other
        /// elements. Their X forces feed shear along globalX. Their Y and Z forces are each
        /// projected both onto globalY (normal) and onto globalZ (out of plane), since the other
        /// element's frame can be rotated against this one and a force may split between the two.
        /// Returns early when no edge coincides.
        /// </summary>
        public void FixEquilibriumBetweenElements(IList<DimensionResult3D> otherEdgeResults,
            Guid loadCombinationGuid)
        {
            var shearForceToAdd = new List<ILineDistribution>();
            var normalForceToAdd = new List<ILineDistribution>();
            var loadsOutOfPlane = new List<ILineDistribution>();

            var intersectionEdgePlane = GetIntersectingEdgeResults(otherEdgeResults).ToList();
            if (!intersectionEdgePlane.Any()) return;

            foreach (var edgeResult in intersectionEdgePlane)
            {
                var forceX = edgeResult.GetForceX(loadCombinationGuid);
                var forceY = edgeResult.GetForceY(loadCombinationGuid);
                var forceZ = edgeResult.GetForceZ(loadCombinationGuid);
                shearForceToAdd.AddRange(SelectLineLoadsOnEdge(forceX, globalX));
                normalForceToAdd.AddRange(SelectLineLoadsOnEdge(forceY, globalY));
                normalForceToAdd.AddRange(SelectLineLoadsOnEdge(forceZ, globalY));
                loadsOutOfPlane.AddRange(SelectLineLoadsOnEdge(forceY, globalZ));
                loadsOutOfPlane.AddRange(SelectLineLoadsOnEdge(forceZ, globalZ));
            }

            SetPlaneForces(loadCombinationGuid, shearForceToAdd, normalForceToAdd, loadsOutOfPlane);
        }

        /// <summary>
        /// Gathers the same forces as FixEquilibriumBetweenElements plus this edge's own X, Y and Z
        /// forces, but leaves the stored results alone. Each group is merged and returned as loads
        /// whose directions are the negated axes.
        /// </summary>
        public IList<ILineLoad3D> GetLoadExternalPlanes(IList<DimensionResult3D> loadsOnThisPlane, Guid loadCombinationGuid)
        {
            var force1 = new List<ILineDistribution>();
            var force2 = new List<ILineDistribution>();
            var load = new List<ILineDistribution>();

            if (!result.Any()) return new List<ILineLoad3D>();

            var allIntersecting = GetIntersectingEdgeResults(loadsOnThisPlane);
            var otherLoads = allIntersecting.Where(x => x.GetElementGuid() != GetElementGuid()).ToList();

            foreach (var otherLoad in otherLoads)
            {
                var forceX = otherLoad.GetForceX(loadCombinationGuid);
                var forceY = otherLoad.GetForceY(loadCombinationGuid);
                var forceZ = otherLoad.GetForceZ(loadCombinationGuid);
                force1.AddRange(SelectLineLoadsOnEdge(forceX, globalX));
                force2.AddRange(SelectLineLoadsOnEdge(forceY, globalY));
                force2.AddRange(SelectLineLoadsOnEdge(forceZ, globalY));
                load.AddRange(SelectLineLoadsOnEdge(forceY, globalZ));
                load.AddRange(SelectLineLoadsOnEdge(forceZ, globalZ));
            }

            // Own forces are projected only onto their matching axis; their direction is the
            // negated axis, so the factor is -1. Example: a stored value of 5 enters as -5.
            force1.AddRange(SelectLineLoadsOnEdge(GetForceX(loadCombinationGuid), globalX));
            force2.AddRange(SelectLineLoadsOnEdge(GetForceY(loadCombinationGuid), globalY));
            load.AddRange(SelectLineLoadsOnEdge(GetForceZ(loadCombinationGuid), globalZ));

            // Merged groups become loads on this edge again, directed along the negated axes.
            var load1 = GetMergedLineDistributionsToLineLoads(force1, globalX.DeepCopy().Scale(-1)).ToList();
            load1.AddRange(GetMergedLineDistributionsToLineLoads(force2, globalY.DeepCopy().Scale(-1)).ToList());
            load1.AddRange(GetMergedLineDistributionsToLineLoads(load, globalZ.DeepCopy().Scale(-1)).ToList());

            return load1;
        }

        /// <summary>
        /// Builds support loads for the part of this edge covered by segment. It uses the X and Y
        /// forces of the given edges, taken as passed with no intersection filter, together with
        /// this edge's own forces. Z forces of the given edges go only onto -globalY, and this
        /// edge's own Z forces are not used.
        /// </summary>
        public IList<ILineLoad3D> GetSupportLoad(IList<DimensionResult3D> loadsOtherPlanes, Guid loadCombinationGuid,
            LineSegment3D segment)
        {
            var force1 = new List<ILineDistribution>();
            var force2 = new List<ILineDistribution>();
            var dir = globalX.DeepCopy().Scale(-1);
            var dir2 = globalY.DeepCopy().Scale(-1);

            if (!result.Any()) return new List<ILineLoad3D>();

            foreach (var otherLoad in loadsOtherPlanes)
            {
                var forceX = otherLoad.GetForceX(loadCombinationGuid);
                var forceY = otherLoad.GetForceY(loadCombinationGuid);
                var forceZ = otherLoad.GetForceZ(loadCombinationGuid);
                force1.AddRange(SelectLineLoadsOnEdge(forceX, dir));
                force2.AddRange(SelectLineLoadsOnEdge(forceY, dir2));
                force2.AddRange(SelectLineLoadsOnEdge(forceZ, dir2));
            }

            // Projecting onto the negated axes gives this edge's own loads a factor of +1, so they
            // keep their sign.
            force1.AddRange(SelectLineLoadsOnEdge(GetForceX(loadCombinationGuid), dir));
            force2.AddRange(SelectLineLoadsOnEdge(GetForceY(loadCombinationGuid), dir2));

            var load1 = GetMergedLineDistributionsToLineLoads(force1, dir).ToList();
            var load2 = GetMergedLineDistributionsToLineLoads(force2, dir2).ToList();

            if (load2.Any()) load1.AddRange(load2);

            // Each load is cut to segment and removed if AnyLoad(2) finds nothing; i-- keeps the
            // index on the item that moved into the freed slot.
            for (var i = 0; i < load1.Count; i++)
            {
                var load = load1[i];
                load.SelectPart(segment);
                if (!load.AnyLoad(2)) load1.RemoveAt(i--);
            }

            return load1;
        }

        /// <summary>
        /// globalY expressed in the element's 2D coordinates, then reversed.
        /// </summary>
        public Point2D GetYDirection2D()
        {
            return GetGlobalY().TransformToPoint2D(GetQuaternion()).Scale(-1);
        }

        public IEdge GetEdge()
        {
            return edge;
        }

        public Point3D GetGlobalX()
        {
            return globalX;
        }

        public Point3D GetGlobalY()
        {
            return globalY;
        }

        public Point3D GetGlobalZ()
        {
            return globalZ;
        }

        public int GetLineIndex()
        {
            return lineIndex;
        }

        
        /// <summary>
        /// Merges the distributions through the first stored result's ForceDistribution and turns
        /// each piece back into a force load placed from startPoint along the segment direction.
        /// First throws on an empty result, which is why both callers return early in that case.
        /// </summary>
        private IEnumerable<ILineLoad3D> GetMergedLineDistributionsToLineLoads(
            IEnumerable<ILineDistribution> distribution, Point3D direction)
        {
            var mergedDistribution2 =
                result.First().ForceDistribution.MergeLineDistribution(distribution).ToList();

            var loads = new List<ILineLoad3D>();
            foreach (var lineDistribution in mergedDistribution2)
                loads.Add(
                    new LineLoad3D
                    {
                        LoadType = LoadType.Force,
                        Start = startPoint.DeepCopy().Add(Get3DDirection().Scale(lineDistribution.x1)),
                        End = startPoint.DeepCopy().Add(Get3DDirection().Scale(lineDistribution.x2)),
                        StartValue = lineDistribution.y1,
                        EndValue = lineDistribution.y2,
                        AssignedToElementGuid = GetElementGuid(),
                        Direction = direction
                    });

            return loads;
        }

        /// <summary>
        /// Keeps edges of other elements that lie on this edge's line and whose bounding boxes meet
        /// this segment's box; they must also pass GetWithMultipleParallelIntersections against
        /// this segment, with 6 as its argument.
        /// </summary>
        private IEnumerable<DimensionResult3D> GetIntersectingEdgeResults(
            IEnumerable<DimensionResult3D> otherEdgeResults)
        {
            return otherEdgeResults.Where(x => x.GetElementGuid() != GetElementGuid())
                .GetOnLine(Get3DLine())
                .GetIntersectingBox3D(GetBoundingBox3D())
                .GetWithMultipleParallelIntersections(Get3DLineSegment(), 6);
        }

        private void SetPlaneForces(Guid loadCombinationGuid, IEnumerable<ILineDistribution> shearForce,
            IEnumerable<ILineDistribution> normalForce, IEnumerable<ILineDistribution> loadsOutOfPlane)
        {
            if (!result.Any()) return;

            // An edge with no result for this combination is skipped, even though result is not
            // empty.
            var result1 = result.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);
            if (result1 == null) return;
            // Merges the extra shear, normal and out-of-plane parts into the stored X, Y and Z
            // distributions of the matched combination.
            var forceDistribution = new ForceDistribution(
                result1.ForceDistribution.MergeLineDistribution(shearForce).ToList(),
                result1.ForceDistribution.MergeLineDistribution(normalForce).ToList(),
                result1.ForceDistribution.MergeLineDistribution(loadsOutOfPlane).ToList());
           
            // The merged distribution replaces the stored one only when IsResultantsEqual reports
            // matching resultants; otherwise the stored result is left as it was.
            if ( result1.ForceDistribution.IsResultantsEqual(forceDistribution) == true)
                result1.ForceDistribution = forceDistribution;
        }

        /// <summary>
        /// Deferred filter, evaluated again each time it is enumerated.
        /// </summary>
        private IEnumerable<IDimensionResult> GetLoadCombination(Guid loadCombinationGuid)
        {
            return result.Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        /// <summary>
        /// The factor is the dot product of the axis with each load's direction, which is the
        /// cosine of the angle between them for unit vectors. It scales the load values and sets
        /// their sign.
        /// </summary>
        private IEnumerable<ILineDistribution> SelectLineLoadsOnEdge(
            IEnumerable<ILineLoad3D> reactionsOtherEdgeConnection,
            Point3D edgeDirection)
        {
            var line = new List<ILineDistribution>();
            foreach (var lineLoad3D in reactionsOtherEdgeConnection)
            {
                var direction = edgeDirection.DotProduct(lineLoad3D.Direction);
                var load = SelectLineLoadOnEdge(lineLoad3D, direction);
                if (load != null) line.Add(load);
            }

            return line;
        }

        private ILineDistribution SelectLineLoadOnEdge(ILineLoad3D load, double loadFactor)
        {
            // Loads perpendicular to the axis contribute nothing and are skipped.
            if (Math.Abs(loadFactor) < Math.Pow(10, -6)) return null;

            // Works on a copy so the caller's load is not cut. The copy is clipped to this edge
            // and dropped when AnyLoad(6) finds nothing left on it.
            var newLoad = load.DeepCopy().SelectPart(lineSegment);
            if (!newLoad.AnyLoad(6)) return null;

            // Positions become distances from startPoint. Example: a clipped part from 1 to 3
            // units past the start, with values 4 and 6 and a factor of -1, gives (1, -4, 3, -6).
            return new LineDistribution(
                new Point3D(newLoad.Start, startPoint).GetLength(),
                newLoad.StartValue * loadFactor,
                new Point3D(newLoad.End, startPoint).GetLength(),
                newLoad.EndValue * loadFactor);
        }

        /// <summary>
        /// Example: x1 = 0.5 and x2 = 2 give a load from startPoint + 0.5·X to startPoint + 2·X.
        /// The direction is the negated axis, and each call creates a new Guid.
        /// </summary>
        private ILineLoad3D LineDistributionToLoad(ILineDistribution distribution, Point3D loadDirection)
        {
            return new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                Start = startPoint.DeepCopy().Add(globalX.DeepCopy().Scale(distribution.x1)),
                End = startPoint.DeepCopy().Add(globalX.DeepCopy().Scale(distribution.x2)),
                LoadType = LoadType.Force,
                StartValue = distribution.y1,
                EndValue = distribution.y2,
                AssignedToElementGuid = GetElementGuid(),
                Direction = loadDirection.DeepCopy().Scale(-1)
            };
        }
        /// <summary>
        /// These geometry queries all delegate to the global segment built in the constructor.
        /// </summary>
        public Common.Geometry.BoundingBox3D GetBoundingBox3D()
        {
            return lineSegment.GetBoundingBox3D();
        }

        public Point3D Get3DDirection()
        {
            return lineSegment.Get3DDirection();
        }

        public Line3D Get3DLine()
        {
            return lineSegment.GetLine();
        }

        public LineSegment3D Get3DLineSegment()
        {
            return lineSegment;
        }

        /// <summary>
        /// Builds a table of the given edges rather than of this instance, one row per edge; the
        /// index column is one-based.
        /// </summary>
        public string GetStringTable(IEnumerable<DimensionResult3D> elements)
        {
            var textTable = new TableStringBuilder<DimensionResult3D>();
            textTable.AddColumn("Element guid", x => x.GetElementGuid().ToString());
            textTable.AddColumn("Start point", x => x.lineSegment.Point1.GetStringMessage());
            textTable.AddColumn("End point", x => x.lineSegment.Point2.GetStringMessage());
            textTable.AddColumn("Edge connection name", x => x.GetEdgeConnection().Name);
            textTable.AddColumn("Edge connection index", x => (x.lineIndex + 1).ToString());

            return textTable.CreateString(elements.ToList());
        }

        /// <summary>
        /// Rebuilt through the constructor, so results and the edge connection are read from the
        /// repositories again rather than taken from this instance.
        /// </summary>
        public DimensionResult3D DeepCopy()
        {
            return new DimensionResult3D(unitOfWork, element, isClockwise, edge, lineIndex, isHole);
        }

        /// <summary>
        /// Copies field references, so the copy shares result, the frame vectors and the segment
        /// with this instance.
        /// </summary>
        public DimensionResult3D ShallowCopy()
        {
            return (DimensionResult3D) MemberwiseClone();
        }
    }
}

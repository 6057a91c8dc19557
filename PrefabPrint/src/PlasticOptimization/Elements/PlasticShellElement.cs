/*
 * Represents one shell element in a linear-programming model built with a Google OR-Tools Solver,
 * as a list of edges that carry forces to neighbouring elements, line supports and truss end
 * points. The edge list is filled by AddEdge, then reshaped by SplitEdges,
 * AddFakeEdgeToOtherElements and the join methods. SetLoadCombination then reads that list to
 * create edge resultant variables and the equilibrium constraints for one load combination, adding
 * the combination's force plus self-weight scaled by a factor. After solving, the edges are
 * queried for errors, shear utilization and dimension results, and their stiffnesses and plastic
 * limits are summed in global axes. Each PlasticEdge is created with this element's solver and a
 * reference back to the element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Detach;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.PlasticOptimization.Utilization.MaterialLimit;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class PlasticShellElement : IBox3DExtension, IPlaneExtension
    {
        private readonly Solver solver;
        private readonly int uniqueShellElementId;
        private readonly IElementDefinition<ICoverMark> shell;
        private readonly Plane plane;
        /// <summary>
        /// Cached box for intersection searches. The first AddEdge sets it from the shell, and
        /// GetBoundingBox3D builds it from the edges only if it is still null.
        /// </summary>
        private BoundingBox3D boundingBox3D;
        /// <summary>
        /// Factor applied to the characteristic dead load. It stays 0 until SetLoadCombination
        /// runs, so the dead-load getters return zero vectors before that.
        /// </summary>
        private double setGammaSelfWeight;
        private ILoadCombination setLoadCombination;

        internal readonly LoadCombinationForce3D ForcesOnElement;
        private readonly Forces3D deadLoad;
        /// <summary>
        /// Next id for a new edge. It starts at 1 and rises by one per AddEdge, so edges get ids 1,
        /// 2, 3 and so on. Split pieces reuse their parent's id instead of taking a new one.
        /// </summary>
        private int uniqueEdgeIdTracker = 1;
        /// <summary>
        /// Not readonly, because SplitEdges and AddFakeEdgeToOtherElements replace it with a sorted
        /// copy. Callers holding the list from GetEdges may then see a stale list.
        /// </summary>
        private List<PlasticEdge> edges = new List<PlasticEdge>();
        private readonly List<PlasticPointConnection> pointConnections = new List<PlasticPointConnection>();
        /// <summary>
        /// Only read when OnlyUseEdgesConnectedToStorey is true. Both are set together by
        /// RemoveEdgesNotConnectedToStorey.
        /// </summary>
        private IStorey storey;

        public PlasticShellElement(Solver solver, IElementDefinition<ICoverMark> shell, int elementId, LoadCombinationForce3D forces, PlasticMaterial2D plasticMaterial2D)
        {
            this.solver = solver;
            this.shell = shell;
            this.uniqueShellElementId = elementId;
            ForcesOnElement = forces;
            plane = shell.GetPlane();
            MaterialLimits = plasticMaterial2D;
            // Computed once here from the shell's weight and centre of gravity. Later calls only
            // scale copies of it.
            deadLoad = GetCharacteristicDeadLoad();
        }

        public PlasticMaterial2D MaterialLimits { get; }

        public bool OnlyUseEdgesConnectedToStorey { get; private set; }

        internal IList<PlasticEdge> GetEdges()
        {
            return edges;
        }

        internal IList<PlasticPointConnection> GetPlasticPointConnections()
        {
            return pointConnections;
        }

        /// <summary>
        /// An edge with id n takes the connection whose LineIndex is n - 1, because ids start at 1.
        /// For example, edge 3 matches LineIndex 2. Edges with no matching entry keep their current
        /// limit.
        /// </summary>
        public void SetLimits(List<EdgeConnectionWithLineIndex> edgeConnectionWithLineIndexes)
        {
            foreach (var plasticEdge in edges)
            {
                var lineIndex = plasticEdge.GetUniqueId() - 1;
                var edgeConnectionWithLineIndex = edgeConnectionWithLineIndexes.FirstOrDefault(x => x.LineIndex.Equals(lineIndex));

                if (edgeConnectionWithLineIndex != null)
                {
                    var edgeConnection = edgeConnectionWithLineIndex.EdgeConnection;
                    plasticEdge.SetLimit(edgeConnection);
                }
            }
        }

        internal void AddPlasticPointConnection(PlasticPointConnection plasticPointConnection)
        {
            pointConnections.Add(plasticPointConnection);
        }

        public void AddEdge(double start, LineSegment3D lineSegment, IEdgeConnection edgeConnection,
            Matrix3X3 rotationToGlobal, int splitIndex = 0, bool isFakeEdge = false)
        {
            // A fake edge ignores the given connection. It gets one with no detach, default
            // plastic limits and free stiffness instead.
            if (isFakeEdge)
            {
                edges.Add(new PlasticEdge(solver, uniqueEdgeIdTracker, this,
                    new EdgeConnection() {Detach = Domain.DataTransferObject.Enums.DetachEnum.None, PlasticLimits = new PlasticLimits(), Stiffnesses = new Stiffnesses(Domain.Models.Dimension.Stiffness.StiffnessPredefined.Free)}, start, lineSegment,
                    rotationToGlobal, splitIndex, true));
            }
            else
            {
                edges.Add(new PlasticEdge(solver, uniqueEdgeIdTracker, this, edgeConnection, start, lineSegment,
                    rotationToGlobal, splitIndex, isFakeEdge));
            }

            // The first edge seeds the box from the whole shell. Later edges only widen its
            // corners to include both segment end points.
            if (boundingBox3D == null)
            {
                boundingBox3D = ((IBox3DExtension) shell).GetBoundingBox3D();
            }
            else
            {
                boundingBox3D.MinimumPoint.MinimumSize(lineSegment.Point1).MinimumSize(lineSegment.Point2);
                boundingBox3D.MaximumPoint.MaximumSize(lineSegment.Point1).MaximumSize(lineSegment.Point2);
            }

            uniqueEdgeIdTracker++;
        }

        /// <summary>
        /// Adds the edge as its first piece. No limit here takes a force ratio, so edgeForceRatio
        /// changes nothing.
        /// </summary>
        public void AddEdge(double start, LineSegment3D lineSegment, IEdgeConnection edgeConnection,
            Matrix3X3 rotationToGlobal, double edgeForceRatio, bool isFakeEdge)
        {
            AddEdge(start, lineSegment, edgeConnection, rotationToGlobal, 0, isFakeEdge);
        }

        internal void RemoveEdge(PlasticEdge edge)
        {
            edges.Remove(edge);
        }

        /// <summary>
        /// Turns n points into n - 1 pieces, each running from points[i] to points[i + 1]. Start is
        /// the distance from the original edge's Point1 to the piece's first point. Pieces keep the
        /// original id and fake flag and use the index as their section number. With fewer than two
        /// points, nothing is added. The original edge is not removed here.
        /// </summary>
        public void SplitEdge(PlasticEdge edge, IList<Point3D> points, IEdgeConnection edgeConnection,
            Matrix3X3 rotationToGlobal)
        {
            for (var splitIndex = 0; splitIndex < points.Count - 1; splitIndex++)
            {
                var start = new Point3D(edge.Get3DLineSegment().Point1, points[splitIndex]).GetLength();
                var lineSegment = LineSegment3D.NewLineSegment().Point1(points[splitIndex]).Point2(points[splitIndex + 1]);
                edges.Add(new PlasticEdge(solver, edge.GetUniqueId(), this, edgeConnection, start, lineSegment,
                    rotationToGlobal, splitIndex, edge.IsFakeEdge));
            }
        }

        /// <summary>
        /// An edge whose SplitEdge returns true is removed, and the counters step back so the edge
        /// shifted into its slot is still checked. Edges appended during the loop lie beyond
        /// edgeCount and are not visited again.
        /// </summary>
        public void SplitEdges(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports)
        {
            var edgeCount = edges.Count;

            var plasticShellElements = otherElements as PlasticShellElement[] ?? otherElements.ToArray();
            for (var edgeNumber = 0; edgeNumber < edgeCount; edgeNumber++)
            {
                if (edges[edgeNumber].SplitEdge(plasticShellElements, supports))
                {
                    edges.RemoveAt(edgeNumber);
                    edgeNumber--;
                    edgeCount--;
                }
            }

            RemoveDuplicateEdges();
            // Sorting by id and then section number keeps the pieces of one original line together
            // and in order. GetDimensionResult relies on this when it takes the first edge of each
            // id.
            edges = edges.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        /// <summary>
        /// For each edge, later edges whose segment compares equal under Equals(…, 4) are removed
        /// and the earlier one is kept. j is decremented so the element shifted into the freed slot
        /// is compared as well.
        /// </summary>
        private void RemoveDuplicateEdges()
        {
            for (var i = 0; i < edges.Count; i++)
            {
                var firstEdge = edges[i].Get3DLineSegment();
                for (var j = i + 1; j < edges.Count; j++)
                {
                    var secondEdge = edges[j].Get3DLineSegment();
                    if (firstEdge.Equals(secondEdge, 4))
                    {
                        edges.RemoveAt(j);
                        j--;
                    }
                }
            }
        }

        /// <summary>
        /// Only real edges create fake edges on other elements, so fake edges never spawn further
        /// fake edges. The list is re-sorted afterwards so that any edges added under this
        /// element's ids sit next to their originals.
        /// </summary>
        public void AddFakeEdgeToOtherElements(IList<PlasticShellElement> plasticShellElements)
        {
            foreach (PlasticEdge edge in edges.Where(x => !x.IsFakeEdge))
            {
                edge.AddFakeEdgeToOtherElements(plasticShellElements);
            }

            edges = edges.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        public Guid GetElementGuid()
        {
            return shell.Element.Guid;
        }

        public IElementDefinition<ICoverMark> GetShell()
        {
            return shell;
        }

        public int GetUniqueElementId()
        {
            return uniqueShellElementId;
        }

        public ILoadCombination GetLoadCombination()
        {
            return setLoadCombination;
        }

        /// <summary>
        /// Removal happens later, in JoinEdgesToOtherElementsEdges. This call must come first for
        /// that removal to happen, and it also makes the support, truss and point-variable steps do
        /// nothing.
        /// </summary>
        public void RemoveEdgesNotConnectedToStorey(IStorey inputStorey)
        {
            OnlyUseEdgesConnectedToStorey = true;
            storey = inputStorey;
        }

        /// <summary>
        /// Returns each connected shell once, even when several edges touch the same neighbour.
        /// </summary>
        public IEnumerable<Guid> ConnectedShellGuids()
        {
            var guids = new HashSet<Guid>();

            foreach (var edge in edges.SelectMany(plasticEdge => plasticEdge.ConnectedTo))
            {
                guids.Add(edge.GetShellElement().GetElementGuid());
            }

            return guids;
        }

        /// <summary>
        /// The combination and factor are stored first, because GetDeadLoadForce and
        /// GetDeadLoadMoment below read setGammaSelfWeight. Resultant variables are made only for
        /// edges that are not free and whose limit is not free. In storey-restricted mode, it
        /// returns a new Point3D() without adding point variables or equilibrium constraints.
        /// </summary>
        public Point3D SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight,
            List<Variable> utilizationSlacks, bool addSlack)
        {
            setLoadCombination = loadCombination;
            setGammaSelfWeight = gammaSelfWeight;
            foreach (var plasticEdge in edges.Where(x => !x.IsFree()))
            {
                if (!plasticEdge.GetPlasticEdgeLimit().IsFree())
                {
                    plasticEdge.SetResultantForceInLoadCombination(utilizationSlacks, addSlack);
                }
            }

            if (OnlyUseEdgesConnectedToStorey)
            {
                return new Point3D();
            }

            // Each point connection gets its own variable collection. Its limits leave in-plane
            // moves and rotation about the normal unbounded and fix out-of-plane moves and
            // in-plane rotations at zero.
            foreach (var pointConnection in pointConnections)
            {
                var plasticShellElementVariableCollection = new PlasticPointVariableCollection(solver,
                    new List<Variable>(), GetPlasticLimits(), uniqueShellElementId, false);
                pointConnection.SetVariables(plasticShellElementVariableCollection);
            }

            // The equilibrium load is the combination's force and moment plus the factored
            // self-weight. The returned force therefore includes the dead load.
            var force = ForcesOnElement.GetLoadCombinationForce(loadCombination.Guid);
            force.Force.Add(GetDeadLoadForce());
            force.Moment.Add(GetDeadLoadMoment());
            var constraints = new ShellEquilibriumConstraints(solver, this, force);
            constraints.SetConstraints();
            return force.Force;
        }

        public Point3D GetDeadLoadForce()
        {
            // The copy keeps the stored dead load unchanged, so repeated calls do not compound.
            // For example, a force of (0, 0, -10) with factor 1.2 gives (0, 0, -12).
            return deadLoad.Force.DeepCopy().Scale(setGammaSelfWeight);
        }

        public Point3D GetDeadLoadMoment()
        {
            return deadLoad.Moment.DeepCopy().Scale(setGammaSelfWeight);
        }

        /// <summary>
        /// double.MaxValue stands for no bound. Zero on both sides blocks that component
        /// completely.
        /// </summary>
        private IPlasticLimits GetPlasticLimits()
        {
            var plasticLimits = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(double.MaxValue, double.MaxValue),
                MovingLocalY = new PlasticLimit(double.MaxValue, double.MaxValue),
                MovingLocalZ = new PlasticLimit() {Negative = 0, Positive = 0},
                RotationLocalX = new PlasticLimit() {Negative = 0, Positive = 0},
                RotationLocalY = new PlasticLimit() {Negative = 0, Positive = 0},
                RotationLocalZ = new PlasticLimit(double.MaxValue, double.MaxValue)
            };
            return plasticLimits;
        }

        /// <summary>
        /// Stops at the first edge reporting an error. With no edges, it returns false.
        /// </summary>
        public bool Error()
        {
            foreach (var plasticEdge in edges)
            {
                if (plasticEdge.Error())
                {
                    return true;
                }
            }

            return false;
        }

        public void OptimizeDetach()
        {
            var detachOptimization = new DetachOptimization(setLoadCombination, this);
            detachOptimization.OptimizeDetachEdges();
        }

        /// <summary>
        /// Starts at 0, so it returns 0 when every edge has a free limit or there are no edges.
        /// </summary>
        public double MaximumShearUtilization()
        {
            var maximumShearUtilization = 0.0;

            foreach (var plasticEdge in edges.Where(x => !x.GetPlasticEdgeLimit().IsFree()))
            {
                maximumShearUtilization = Math.Max(maximumShearUtilization, plasticEdge.MaximumShearUtilization());
            }

            return maximumShearUtilization;
        }

        public void SetEdgeResultants()
        {
            foreach (var plasticEdge in edges.Where(x => !x.GetPlasticEdgeLimit().IsFree()))
            {
                plasticEdge.SetEdgeResultant();
            }
        }

        /// <summary>
        /// Only elements whose bounding boxes meet this one's are offered, and this element is left
        /// out by id. Edges shorter than 0.05 are not joined but stay in the list.
        /// </summary>
        public void JoinEdgesToOtherElementsEdges(IEnumerable<PlasticShellElement> plasticElements)
        {
            var intersectingElements = plasticElements.GetIntersectingBox3D(GetBoundingBox3D())
                .Where(x => x.GetUniqueElementId() != GetUniqueElementId()).ToList();
            foreach (var edge in edges)
            {
                if (edge.GetLength() < 0.05)
                {
                    continue;
                }

                edge.ConnectElements(intersectingElements);
            }

            if (!OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            // Runs after joining, because an edge's link to the storey is judged through the edges
            // it was just connected to. The index steps back after each removal so no edge is
            // skipped.
            for (var i = 0; i < edges.Count; i++)
            {
                if (!edges[i].IsEdgeConnectedToEdgeConnectedToStorey(storey))
                {
                    edges.RemoveAt(i);
                    i--;
                }
            }
        }

        public void JoinEdgesToSupports(IList<PlasticLineSupport> lineSupports)
        {
            if (OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            foreach (var edge in edges)
            {
                // Supports are narrowed by bounding-box intersection before each edge tries to
                // connect.
                edge.ConnectSupports(lineSupports.GetIntersectingBox3D(GetBoundingBox3D()));
            }
        }

        public void ConnectTrusses(IEnumerable<PlasticTruss> plasticTrusses)
        {
            if (OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            // Trusses sharing an end point would otherwise add two point connections at the same
            // place. The comparer makes such points count as one.
            var connectionPoints = new HashSet<Point3D>(new Point3DComparer());

            foreach (var plasticTruss in plasticTrusses)
            {
                connectionPoints.Add(plasticTruss.Get3DLineSegment().Point1);
                connectionPoints.Add(plasticTruss.Get3DLineSegment().Point2);
            }

            foreach (var point3D in connectionPoints)
            {
                if (shell.IsPointInsideElement(point3D))
                {
                    // The connection's axes are the element's left vector, up vector and plane
                    // normal.
                    pointConnections.Add(new PlasticPointConnection(point3D, shell.Element.Quaternion.GetLeftVector(),
                        shell.Element.Quaternion.GetUpVector(), shell.Element.GetPlane().NormalVector3D));
                }
            }
        }

        public IEnumerable<DimensionResult> GetDimensionResult()
        {
            // One result per original non-fake line, taken from the first edge with that id. Split
            // pieces of the same line do not add extra results.
            var edgeIds = edges.Where(x => !x.IsFakeEdge).Select(x => x.GetUniqueId()).Distinct().ToList();
            var dimensionResults = new List<DimensionResult>();
            foreach (var uniqueId in edgeIds)
            {
                dimensionResults.Add(edges.First(x => x.GetUniqueId() == uniqueId).ConvertToDimensionResult());
            }

            return dimensionResults;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            if (boundingBox3D != null)
            {
                return boundingBox3D;
            }

            var bounds = edges.Select(plasticEdge => plasticEdge.Get3DLineSegment().GetBoundingBox3D()).ToList();

            boundingBox3D = new BoundingBox3D(bounds);
            return boundingBox3D;
        }

        public Plane GetPlane()
        {
            return plane;
        }

        /// <summary>
        /// The weight acts downward in global Z, and the moment about the origin is r × F with r at
        /// the centre of gravity. For example, weight 10 with centre at (2, 0, 0) gives force (0,
        /// 0, -10) and moment (0, 20, 0).
        /// </summary>
        private Forces3D GetCharacteristicDeadLoad()
        {
            var force = new Point3D(0, 0, -shell.GetWeight());
            var momentArm = new Point3D(shell.Element.Get3DLocation(shell.Mark.Geometry.CenterOfGravity()));
            var moment = momentArm.CrossProduct(force);
            return new Forces3D(force, moment);
        }

        public void AddLoadsFromLineSupports(Dictionary<Guid, Forces3D> fakeSupports)
        {
            // A null dictionary leaves the element's forces unchanged.
            if (fakeSupports == null)
            {
                return;
            }

            ForcesOnElement.AddSupportForce(fakeSupports);
        }

        /// <summary>
        /// Sums only fake-edge resultants in global axes. With no fake edges, the result is a zero
        /// vector.
        /// </summary>
        public Point3D GetFakeEdgeForceOnElement()
        {
            var resultant = new Point3D();
            foreach (var plasticEdge in edges.Where(x => x.IsFakeEdge))
            {
                resultant.Add(plasticEdge.Resultant.GetGlobalResultant());
            }

            return resultant;
        }

        public Point3D GetFakeEdgeMomentAroundPoint(Point3D momentAround)
        {
            var resultant = new Point3D();
            foreach (var plasticEdge in edges.Where(x => x.IsFakeEdge))
            {
                // The arm runs from momentAround to the edge centre, and the arm crossed with the
                // edge's global resultant gives that force's moment about the point.
                var momentArm = new Point3D(momentAround, plasticEdge.GetCenter());
                resultant.Add(momentArm.CrossProduct(plasticEdge.Resultant.GetGlobalResultant()));
                // Each fake edge's own resultant converts its ForceY moment to global
                // coordinates.
                resultant.Add(plasticEdge.Resultant.ConvertToGlobalForce(new Point3D(0, 0, plasticEdge.Resultant.ForceY.GetMoment())));
            }

            return resultant;
        }

        /// <summary>
        /// Each edge's stiffness is rotated to global axes with its own quaternion and then added
        /// per component and sign, starting from zero. An element with no edges gets all-zero
        /// stiffness.
        /// </summary>
        internal Stiffnesses GetElementStiffnesses()
        {
            var stiffness = new Stiffnesses
            {
                MovingLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0),
                MovingLocalY = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0),
                MovingLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0),
                RotationLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0),
                RotationLocalY = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0),
                RotationLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(0, 0)
            };
            foreach (var plasticEdge in edges)
            {
                var transformedStiffness = plasticEdge.EdgeConnection.Stiffnesses.TransformToGlobal(plasticEdge.GetQuaternion());
                stiffness.MovingLocalX.Negative += transformedStiffness.MovingLocalX.Negative;
                stiffness.MovingLocalX.Positive += transformedStiffness.MovingLocalX.Positive;
                stiffness.MovingLocalY.Negative += transformedStiffness.MovingLocalY.Negative;
                stiffness.MovingLocalY.Positive += transformedStiffness.MovingLocalY.Positive;
                stiffness.MovingLocalZ.Negative += transformedStiffness.MovingLocalZ.Negative;
                stiffness.MovingLocalZ.Positive += transformedStiffness.MovingLocalZ.Positive;
                                                                                    
                stiffness.RotationLocalX.Negative += transformedStiffness.RotationLocalX.Negative;
                stiffness.RotationLocalX.Positive += transformedStiffness.RotationLocalX.Positive;
                stiffness.RotationLocalY.Negative += transformedStiffness.RotationLocalY.Negative;
                stiffness.RotationLocalY.Positive += transformedStiffness.RotationLocalY.Positive;
                stiffness.RotationLocalZ.Negative += transformedStiffness.RotationLocalZ.Negative;
                stiffness.RotationLocalZ.Positive += transformedStiffness.RotationLocalZ.Positive;
            }

            return stiffness;
        }

        /// <summary>
        /// Each edge's limit is first resolved against its stiffnesses, then rotated to global axes
        /// and summed the same way as in GetElementStiffnesses, starting from zero.
        /// </summary>
        internal PlasticLimits GetElementPlasticLimits()
        {
            var plasticLimit = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(0, 0),
                MovingLocalY = new PlasticLimit(0, 0),
                MovingLocalZ = new PlasticLimit(0, 0),
                RotationLocalX = new PlasticLimit(0, 0),
                RotationLocalY = new PlasticLimit(0, 0),
                RotationLocalZ = new PlasticLimit(0, 0)
            };

            foreach (var plasticEdge in edges)
            {
                var transformedLimits = plasticEdge.EdgeConnection.PlasticLimits.GetLimit(plasticEdge.EdgeConnection.Stiffnesses).TransformToGlobal(plasticEdge.GetQuaternion());
                plasticLimit.MovingLocalX.Negative += transformedLimits.MovingLocalX.Negative;
                plasticLimit.MovingLocalX.Positive += transformedLimits.MovingLocalX.Positive;
                plasticLimit.MovingLocalY.Negative += transformedLimits.MovingLocalY.Negative;
                plasticLimit.MovingLocalY.Positive += transformedLimits.MovingLocalY.Positive;
                plasticLimit.MovingLocalZ.Negative += transformedLimits.MovingLocalZ.Negative;
                plasticLimit.MovingLocalZ.Positive += transformedLimits.MovingLocalZ.Positive;

                plasticLimit.RotationLocalX.Negative += transformedLimits.RotationLocalX.Negative;
                plasticLimit.RotationLocalX.Positive += transformedLimits.RotationLocalX.Positive;
                plasticLimit.RotationLocalY.Negative += transformedLimits.RotationLocalY.Negative;
                plasticLimit.RotationLocalY.Positive += transformedLimits.RotationLocalY.Positive;
                plasticLimit.RotationLocalZ.Negative += transformedLimits.RotationLocalZ.Negative;
                plasticLimit.RotationLocalZ.Positive += transformedLimits.RotationLocalZ.Positive;
            }

            return plasticLimit;
        }
    }
}

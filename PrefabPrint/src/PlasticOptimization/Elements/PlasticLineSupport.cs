/*
 * Models a line support as an edge of the plastic optimization problem solved with an OR-Tools
 * linear solver. A support may first be split into sub-segments, which are appended to the shared
 * support list. It must be flagged with SetIsAddedToEquationSystem before
 * SetResultantForceInLoadCombination will create its edge variables and line constraints on the
 * solver. After solving, SetEdgeResultants copies the solved values into Resultant, or zeroes it.
 * The two limit getters combine the connection's own stiffnesses or plastic limits with those of
 * connected edges in global axes, then return the result in local axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Geometry;
using PrefabPrint.PlasticOptimization.Utilization;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Plastic;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;
using Quaternion = System.Windows.Media.Media3D.Quaternion;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class PlasticLineSupport : PlasticLine
    {
        /// <summary>
        /// Kept so that split pieces can be built with the same unit of work.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        internal readonly ILineSupport LineSupport;
        /// <summary>
        /// Edges whose global stiffnesses and plastic limits, inverted, are merged with this
        /// support's own in the limit getters; an empty list means only the support's own values
        /// are used.
        /// </summary>
        public List<PlasticEdge> ConnectedTo { get; } = new List<PlasticEdge>();
        /// <summary>
        /// Gate for both SetResultantForceInLoadCombination and SetEdgeResultants; stays false
        /// until SetIsAddedToEquationSystem is called.
        /// </summary>
        private bool addedToEquationSystem;
        private readonly PlasticLineSupportLimit3D plasticEdgeLimit;

        internal bool IsFake;
        /// <summary>
        /// Starts true and is cleared once variables and constraints are created for a load
        /// combination.
        /// </summary>
        private bool isResultAdded = true;

        public PlasticLineSupport(IUnitOfWork unitOfWork, ILineSupport lineSupport, Solver solver, int uniqueLineSupportId, IEdgeConnection edgeConnection, double start,
            Common.Geometry.LineSegment3D lineSegment, int supportSectionNumber = 0) : base(solver, uniqueLineSupportId, edgeConnection, start, lineSegment,
            lineSupport.Rotation.GetRotationMatrix(), supportSectionNumber, true)
        {
            this.unitOfWork = unitOfWork;
            LineSupport = lineSupport;
            // The vertex id joins the unique support id and the section number, so id 7 gives
            // "LS7S" followed by the section number; pieces from a split share the id and differ
            // only by section.
            VertexId = $@"LS{uniqueLineSupportId}S{GetSectionNumber()}";

            // The limit is built once, from the connection's plastic limits, stiffnesses, detach
            // setting and friction coefficient, and is later asked whether the support is free.
            plasticEdgeLimit = new PlasticLineSupportLimit3D(Resultant, edgeConnection.PlasticLimits, edgeConnection.Stiffnesses, edgeConnection.Detach, edgeConnection.FrictionCoefficient);
        }

        public bool Error()
        {
            // EdgeVariables stays null until a load combination has been set up for an added
            // support, so such a support reports no error.
            if (EdgeVariables == null)
            {
                return false;
            }

            return EdgeVariables.Error();
        }

        public ILineSupport GetLineSupport()
        {
            return LineSupport;
        }

        public bool IsResultStoredInRepository()
        {
            return isResultAdded;
        }
        
        public override IEdgeForce3D GetPlasticEdgeLimit()
        {
            return plasticEdgeLimit;
        }

        public void SetIsAddedToEquationSystem()
        {
            addedToEquationSystem = true;
        }

        public PlasticLineSupport SetResultantForceInLoadCombination(Guid loadCombinationGuid, List<Variable> utilizationSlacks, bool addSlack)
        {
            // An unflagged support gets no variables or constraints, and isResultAdded stays true;
            // the instance is still returned so calls can be chained.
            if (!addedToEquationSystem)
            {
                return this;
            }

            isResultAdded = false;

            // Variables are created before the constraints, because the constraint builder works
            // on this edge and its variables.
            EdgeVariables = new EdgeVariables(this, Solver);
            var c = new LineConstraints(Solver, this, utilizationSlacks, addSlack);
            c.SetConstraints(false);

            return this;
        }

        public bool Split(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> lineSupports)
        {
            var plasticLineSplitter = new PlasticLineSplitter(this, otherElements, lineSupports);
            // When the splitter finds no reason to split, the support list is left unchanged.
            if (!plasticLineSplitter.ShallEdgeBeSplit())
            {
                return false;
            }

            SplitLineSupports(plasticLineSplitter.GetPointsToSplitItInto(), lineSupports);

            return true;
        }

        private void SplitLineSupports(IList<Common.Geometry.Point3D> points, ICollection<PlasticLineSupport> lineSupports)
        {
            // N points give N-1 pieces: points A, B, C give A-B as section 0 and B-C as section 1.
            for (var i = 0; i < points.Count - 1; i++)
            {
                // Each piece's start is the distance from this support's first point to the
                // piece's first point.
                var start = new Common.Geometry.Point3D(Get3DLineSegment().Point1, points[i]).GetLength();
                var newLineSegment = Common.Geometry.LineSegment3D.NewLineSegment().Point1(points[i]).Point2(points[i + 1]);

                lineSupports.Add(new PlasticLineSupport(unitOfWork, LineSupport, Solver, GetUniqueId(), EdgeConnection, start, newLineSegment, i));
            }
        }

        public void SetEdgeResultants()
        {
            // A free support, or one never added to the equation system, has no solved variables,
            // so its resultant is set to zero instead.
            if (plasticEdgeLimit.IsFree() || !addedToEquationSystem)
            {
                Resultant.SetForceX(0).ForceY.SetForce(0).SetMoment(0);

                return;
            }

            // Relies on SetResultantForceInLoadCombination having already created EdgeVariables
            // for this support.
            EdgeVariables.SetResultant();
        }

        public IStiffnesses GetStiffnessesLimit()
        {
            // Connected edges' stiffnesses are inverted and compared with the connection's own in
            // global axes, so every direction is measured in the same frame.
            var otherStiffnesses = ConnectedTo.Select(x => x.GetGlobalStiffnesses().Inverse()).ToList();
            var edgeStiffness = EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());

            // With no connected edges, the edge connection's own stiffnesses are returned,
            // transformed back to local orientation as the combined result is.
            if (otherStiffnesses.Count == 0)
            {
                return edgeStiffness.TransformToLocal(GetQuaternion());
            }

            // For each direction and sign, the largest value among the connected edges is taken
            // and then capped by the connection's own value. With connected negatives of 3 and 5
            // and an own negative of 4, the result is min(5, 4) = 4.
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.MovingLocalX.Negative), edgeStiffness.MovingLocalX.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalX.Positive), edgeStiffness.MovingLocalX.Positive)),
                MovingLocalY = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.MovingLocalY.Negative), edgeStiffness.MovingLocalY.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalY.Positive), edgeStiffness.MovingLocalY.Positive)),
                MovingLocalZ = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.MovingLocalZ.Negative), edgeStiffness.MovingLocalZ.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalZ.Positive), edgeStiffness.MovingLocalZ.Positive)),
                RotationLocalX = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.RotationLocalX.Negative), edgeStiffness.RotationLocalX.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalX.Positive), edgeStiffness.RotationLocalX.Positive)),
                RotationLocalY = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.RotationLocalY.Negative), edgeStiffness.RotationLocalY.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalY.Positive), edgeStiffness.RotationLocalY.Positive)),
                RotationLocalZ = new Stiffness(Math.Min(otherStiffnesses.Max(x => x.RotationLocalZ.Negative), edgeStiffness.RotationLocalZ.Negative),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalZ.Positive), edgeStiffness.RotationLocalZ.Positive)),
            }.TransformToLocal(GetQuaternion());
        }

        public IPlasticLimits GetPlasticLimitsLimit()
        {
            // Uses the same merge as the stiffness limit, applied to the plastic limits of
            // connected edges in global axes.
            var otherStiffnesses = ConnectedTo.Select(x => x.GetGlobalPlasticLimits().Inverse()).ToList();
            var edgeStiffness = EdgeConnection.PlasticLimits.TransformToGlobal(GetQuaternion());

            // With no connected edges, the connection's own plastic limits are returned in local
            // axes.
            if (otherStiffnesses.Count == 0)
            {
                return edgeStiffness.TransformToLocal(GetQuaternion());
            }

            // Same max-then-min rule on the limit values: connected positives of 10 and 6 with an
            // own positive of 8 give min(10, 8) = 8.
            return new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.MovingLocalX.Negative.Value), edgeStiffness.MovingLocalX.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalX.Positive.Value), edgeStiffness.MovingLocalX.Positive.Value)),
                MovingLocalY = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.MovingLocalY.Negative.Value), edgeStiffness.MovingLocalY.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalY.Positive.Value), edgeStiffness.MovingLocalY.Positive.Value)),
                MovingLocalZ = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.MovingLocalZ.Negative.Value), edgeStiffness.MovingLocalZ.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.MovingLocalZ.Positive.Value), edgeStiffness.MovingLocalZ.Positive.Value)),
                RotationLocalX = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.RotationLocalX.Negative.Value), edgeStiffness.RotationLocalX.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalX.Positive.Value), edgeStiffness.RotationLocalX.Positive.Value)),
                RotationLocalY = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.RotationLocalY.Negative.Value), edgeStiffness.RotationLocalY.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalY.Positive.Value), edgeStiffness.RotationLocalY.Positive.Value)),
                RotationLocalZ = new PlasticLimit(Math.Min(otherStiffnesses.Max(x => x.RotationLocalZ.Negative.Value), edgeStiffness.RotationLocalZ.Negative.Value),
                    Math.Min(otherStiffnesses.Max(x => x.RotationLocalZ.Positive.Value), edgeStiffness.RotationLocalZ.Positive.Value)),
            }.TransformToLocal(GetQuaternion());
        }
    }
}

/*
 * Adapts a domain point support for the plastic optimization. At construction it places a point
 * connection at the support position along the support's X, Y and Z directions and keeps the
 * support's rotation and plastic limits. SetResultantForceInLoadCombination must run before any
 * result method, because it creates the solver variables that GetForceResultant reads through the
 * point connection. Results are then reported either as a point load on the support's element or,
 * with the sign flipped, as a support result for the stored load combination.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class PlasticPointSupport
    {
        private readonly IPointSupport pointSupport;
        private readonly Solver solver;
        private readonly int uniquePointSupportId;
        internal readonly Point3D Position;
        private readonly Matrix3X3 matrixLocalToGlobal;
        private readonly IPlasticLimits plasticLimits;
        protected string VertexId;

        private Guid setLoadCombinationGuid;
        private PlasticPointVariableCollection variables;
        internal readonly PlasticPointConnection PointConnection;
        internal bool IsFake;

        public PlasticPointSupport(IPointSupport pointSupport, Solver solver, int uniquePointSupportId, IPlasticLimits plasticLimits)
        {
            this.pointSupport = pointSupport;
            this.solver = solver;
            this.uniquePointSupportId = uniquePointSupportId;
            Position = this.pointSupport.Position;
            PointConnection = new PlasticPointConnection(Position,
                pointSupport.GetXDirection(),
                pointSupport.GetYDirection(),
                pointSupport.GetZDirection()
            );
            matrixLocalToGlobal = pointSupport.Rotation.GetRotationMatrix();
            // Vertex ids take the form PS followed by the id, e.g. id 7 gives PS7.
            VertexId = $"PS{uniquePointSupportId}";
            this.plasticLimits = plasticLimits;
        }

        public string GetVertexId()
        {
            return VertexId;
        }

        public int GetUniqueId()
        {
            return uniquePointSupportId;
        }

        public Point3D GetPosition()
        {
            return Position;
        }

        public void SetResultantForceInLoadCombination(Guid loadCombinationGuid, List<Variable> utilizationSlacks, bool addSlack)
        {
            // Stored so the point load and the support result are tagged with the combination the
            // variables were built for.
            setLoadCombinationGuid = loadCombinationGuid;
            // Each call builds a new variable collection from the limits, slacks and id, replacing
            // any earlier one. It then hands the collection to the connection so its force terms
            // use these variables.
            variables = new PlasticPointVariableCollection(solver, utilizationSlacks, plasticLimits, GetUniqueId(), addSlack);
            PointConnection.SetVariables(variables);
        }

        public Point3D GetForceResultant()
        {
            return variables.GetResultant(PointConnection);
        }

        public IPointLoad GetPointLoad()
        {
            var resultant = GetForceResultant();
            // Normalising a deep copy keeps the resultant itself available for the magnitude
            // below.
            var direction = resultant.DeepCopy().ConvertToUnitVector();
            // Reported as a point force on the support's element, with a unit direction and
            // a magnitude, e.g. a resultant of (0, 3, 4) gives direction (0, 0.6, 0.8) and value
            // 5.
            return new PointLoad
            {
                AssignedToElementGuid = pointSupport.Guid,
                LoadCaseGuid = setLoadCombinationGuid,
                LoadType = LoadType.Force,
                Placement = Position,
                Direction = new Point3D(direction.X, direction.Y, direction.Z),
                Value = resultant.GetLength()
            };
        }

        public IPointSupportResult ConvertToPointSupportResult()
        {
            // Force is the resultant with its sign flipped, e.g. (0, 0, 5) becomes (0, 0, -5).
            return new PointSupportResult
            {
                LoadCombinationGuid = setLoadCombinationGuid,
                SupportGuid = pointSupport.Guid,
                Force = GetForceResultant().Scale(-1)
            };
        }
    }
}

/*
 * Represents a bar as a straight line segment with a plastic point connection at each end, and
 * holds its per-load-combination solver variables and resulting axial force.
 * SetResultantForceInLoadCombination stores the load combination and self-weight factor, builds
 * the variable collection from the limits for that combination type and hands it to both end
 * connections. After a solve, SetResultant reads the solved force into TrussResultant, which
 * GetTrussForce then reports. Geometry queries delegate to the segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.PlasticOptimization.Utilization.Truss;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;

namespace PrefabPrint.PlasticOptimization.Elements
{
	public class PlasticTruss : ILineSegment3DExtension, ILine3DExtensions,  IDirection3D, IBox3DExtension
	{
		private readonly Solver solver;
		internal readonly IElementDefinition<IBarMark> Truss;
		private readonly int id;
		private readonly double characteristicMassPerMeter;
		private readonly LineSegment3D lineSegment;
		private readonly Guid elementGuid;
		/// <summary>
		/// Always two connections, the first at Point1 and the second at Point2; the start and end
		/// force setters rely on that order.
		/// </summary>
		private readonly IEnumerable<PlasticPointConnection> pointConnections;
		/// <summary>
		/// Null until SetResultantForceInLoadCombination runs; GetPlasticLimits and GetTrussForce
		/// read it.
		/// </summary>
		private ILoadCombination setLoadCombination;
		/// <summary>
		/// Zero before the first load combination is set, which makes GetDesignMassPerMeter return
		/// 0.
		/// </summary>
		private double setGammaSelfWeight;
		public PlasticPointVariableCollection TrussVariables { get; private set; }
		public TrussResultant TrussResultant { get; }
		private readonly TrussPlasticLimitTypeCollection trussPlasticLimitTypeCollection;

		private LoadCombinationForce3D forcesAtStartPoint;
		public LoadCombinationForce3D ForcesAtStartPoint
		{
			get => forcesAtStartPoint;
			set
			{
				forcesAtStartPoint = value;
				// Also writes the force into the start connection, so the two stay in step.
				pointConnections.First().Force = value;
			}
		}

		private LoadCombinationForce3D forcesAtEndPoint;
		public LoadCombinationForce3D ForcesAtEndPoint
		{
			get => forcesAtEndPoint;
			set
			{
				forcesAtEndPoint = value;
				// Also writes the force into the end connection.
				pointConnections.Last().Force = value;
			}
		}

		public PlasticTruss(Solver solver, IElementDefinition<IBarMark> truss, int id, TrussPlasticLimitTypeCollection trussPlasticLimitTypeCollection, double characteristicMassPerMeter,
			LineSegment3D lineSegment)
		{
			this.solver = solver;
			Truss = truss;
			this.id = id;
			this.characteristicMassPerMeter = characteristicMassPerMeter;
			this.lineSegment = lineSegment;
			elementGuid = truss.Element.Guid;
			this.trussPlasticLimitTypeCollection = trussPlasticLimitTypeCollection;

			// Each connection gets a point built from the opposite end and its own end, with zero
			// for its remaining two points.
			pointConnections = new List<PlasticPointConnection>
			{
				new PlasticPointConnection(lineSegment.Point1, new Point3D(lineSegment.Point2,
					lineSegment.Point1),  new Point3D(0, 0, 0), new Point3D(0, 0, 0)),
				new PlasticPointConnection(lineSegment.Point2, new Point3D(lineSegment.Point1,
				lineSegment.Point2),  new Point3D(0, 0, 0), new Point3D(0, 0, 0)),
			};

			TrussResultant = new TrussResultant(this);
		}

		public IPlasticLimits GetPlasticLimits()
		{
			// Limits depend only on the load combination type, so a load combination must be set
			// before this is called.
			return trussPlasticLimitTypeCollection.GetPlasticLimits(setLoadCombination.LoadCombinationType);
		}

		public IEnumerable<PlasticPointConnection> GetPlasticPointConnections()
		{
			return pointConnections;
		}

		public IElementDefinition<IBarMark> GetAnchorage()
		{
			return Truss;
		}

		/// <summary>
		/// Sets the load combination,
		/// returns a reference to the truss, to allow method chaining.
		/// </summary>
		public PlasticTruss SetResultantForceInLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks, bool addSlack)
		{
			setLoadCombination = loadCombination;
			setGammaSelfWeight = gammaSelfWeight;
			// A new collection replaces the previous one on every call, and both connections are
			// switched to it below.
			TrussVariables = new PlasticPointVariableCollection(solver, utilizationSlacks, GetPlasticLimits(),
				id, addSlack);

			foreach (var connection in pointConnections)
			{
				connection.SetVariables(TrussVariables);
			}

			return this;
		}

		/// <summary>
		/// Calculates the total mass including the gammaSelfWeight from the set loadcombinaiton
		/// </summary>
		public double GetDesignMassPerMeter()
		{
			// Example: a characteristic mass of 50 per meter with a factor of 1.35 gives 67.5.
			return characteristicMassPerMeter * setGammaSelfWeight;
		}

		public IFEMResult GetTrussForce()
		{
			// Reports only the X force, at line index 0, under the current load combination's
			// Guid; the value comes from the last SetResultant call.
			return new FEMResult
			{
				LoadCombinationGuid = setLoadCombination.Guid,
				ElementGuid = elementGuid,
				LineIndex = 0,
				LineResults = new List<ILineResult>
				{
					new LineResult
					{
						Force = new Force
						{
							X = TrussResultant.GetForce(),
						}
					}
				}
			};
		}

		public void SetResultant()
		{
			// Must run after the solver has solved, since the resultant is read from the MotionX
			// variable's solution.
			TrussResultant.SetForce(TrussVariables.MotionXVariable.GetResultant());
		}

		/// <summary>
		/// Returns the normalized direction of the truss
		/// </summary>
		public Point3D Get3DDirection()
		{
			return lineSegment.Get3DDirection();
		}

		public Line3D Get3DLine()
		{
			return lineSegment.Get3DLine();
		}

		public LineSegment3D Get3DLineSegment()
		{
			return lineSegment;
		}

		public BoundingBox3D GetBoundingBox3D()
		{
			return lineSegment.GetBoundingBox3D();
		}
	}
}

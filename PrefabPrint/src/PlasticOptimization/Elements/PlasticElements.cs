/*
 * Builds and solves one linear program per load combination over a floor's shells, trusses, line
 * supports and point supports, using an OR-Tools solver. The constructor first joins shell edges
 * to each other, to line supports and to trusses. It then builds the equilibrium nodes once, so
 * the geometry is fixed before any load combination is applied. For each load combination,
 * SetLoadCombination clears the solver and rebuilds every variable and constraint around a shared
 * utilization variable. OptimizeElements then maximizes and copies the solution back into the
 * elements, and SaveResults writes those results to the unit of work, so the three are called in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using MoreLinq;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Services.Builder.Nodes;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.Services;
using PrefabPrint.PlasticOptimization.Utilization.Variables;
using PrefabPrint.PlasticOptimization.Utilization.Variables.LevelVariables;
using PrefabPrint.Services.Bars.Anchorage;

namespace PrefabPrint.PlasticOptimization.Elements
{
	/// <summary>
	/// This class is responsible for connecting all plastic elements 
	/// and supports.
	/// </summary>
	public class PlasticElements
	{
		/// <summary>
		/// Shell list after removing duplicate element Guids; every pass in this class works on
		/// this list, not on the one passed in.
		/// </summary>
		private readonly IList<PlasticShellElement> shellElements;
		private readonly IList<PlasticTruss> trusses;
		private readonly IList<PlasticLineSupport> lineSupports;
		private readonly IList<PlasticPointSupport> pointSupports;
		private readonly IList<PlasticNode> nodes;
		private readonly Solver solver;

		private readonly AnchorageDictionary anchorageDictionary;
		/// <summary>
		/// Created only when SetLoadCombination runs with fullModel set; when fullModel is false it
		/// is neither created nor read, so it may still hold the service from an earlier full-model
		/// call.
		/// </summary>
		private StoreyVariableService storeyVariables;

		/// <summary>
		/// Initializes the collection of shell elements and uses it to determine the other plastic elements.
		/// </summary>
		public PlasticElements(Solver solver, AnchorageDictionary anchorageDictionary, IList<PlasticShellElement> shellElements, IList<PlasticTruss> trusses,
			IList<PlasticLineSupport> lineSupports, IList<PlasticPointSupport> pointSupports, List<IPlasticPointConnection> plasticPointConnections)
		{
			this.solver = solver;
			this.anchorageDictionary = anchorageDictionary;
			this.trusses = trusses;
			this.lineSupports = lineSupports;
			this.pointSupports = pointSupports;
			// Shell elements are deduplicated by element Guid, so a shell that appears twice is
			// joined and constrained only once. This deduplicated list is also handed to the node
			// builder below.
			this.shellElements = shellElements.DistinctBy(x => x.GetElementGuid())
				.ToList();

			// Edges are joined and trusses connected before the node builder runs, so the nodes
			// are built from already connected shells.
			JoinPlasticEdges();
			JoinShellWithTrusses();

			nodes = new PlasticNodeBuilder().GetNodes(solver, trusses, pointSupports, this.shellElements, plasticPointConnections);
		}

		public IList<PlasticShellElement> GetShellElements()
		{
			return shellElements;
		}

		public IList<PlasticTruss> GetTrusses()
		{
			return trusses;
		}

		/// <summary>
		/// Returns an output-array containing the anchorages of the floor.
		/// </summary>
		public IList<IAnchorage> GetAnchorages()
		{
			// Looks up the anchorages for the trusses' element Guids and copies them into a new
			// list on every call.
			return anchorageDictionary.GetAnchorages(GetTrusses().Select(x => x.Truss.Element.Guid)).ToList();
		}

		public IList<PlasticPointSupport> GetPointSupports()
		{
			return pointSupports;
		}

		public IList<PlasticLineSupport> GetLineSupports()
		{
			return lineSupports;
		}

		/// <summary>
		/// Resets the Solver and sets the constraints from the shape of the shells.
		/// The loadCombination is used to initialize the correct load-factors depending on load-combination.
		/// It returns the variable used to minimize the maximum allowable bearing capacity.
		/// </summary>
		public Variable SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, bool fullModel)
		{
			var loadCombinationGuid = loadCombination.Guid;
			// Reset and Clear drop the previous load combination's variables and constraints, so
			// the model is rebuilt from scratch; Variable objects returned by an earlier call
			// belong to that cleared model.
			solver.Reset();
			solver.Clear();

			// Shared by every element's slack list and bounded to 0..100; its solution value is
			// what OptimizeElements returns.
			var maximumUtilizationSlack = solver.MakeNumVar(0, 100, "maximumUtilizationSlack");

			var planes = shellElements.GetUniquePlanes()
				.ToList();

			// Built from the distinct shell planes and queried below with a point, a line or a
			// plane, depending on the element kind.
			var planesVariableService = new PlaneVariableService(solver,planes);

			// Two separate level services: each element asks the higher one with its top Z and the
			// lower one with its bottom Z.
			var higherStorey = new LevelVariableService(solver);
			var lowerStorey = new LevelVariableService(solver);
			const bool addSlack = false;

			if (fullModel)
			{
				storeyVariables = new StoreyVariableService(solver);
			}

			// Point supports have no extent, so their single position Z goes to both level
			// services, and they never get a storey variable.
			foreach (var lineSupport in pointSupports)
			{
				var planesVariable = planesVariableService.GetVariable(lineSupport.Position);

				var utilizationSlacks = new List<Variable>
				{
					maximumUtilizationSlack,
					planesVariable,
					higherStorey.GetVariable(lineSupport.Position.Z),
					lowerStorey.GetVariable(lineSupport.Position.Z),
				};
				lineSupport.SetResultantForceInLoadCombination(loadCombinationGuid, utilizationSlacks, addSlack);
			}

			foreach (var truss in trusses)
			{
				var planesVariable = planesVariableService.GetVariable(truss.Get3DLine());

				var utilizationSlacks = new List<Variable>
				{
					maximumUtilizationSlack,
					planesVariable,
					higherStorey.GetVariable(truss.GetBoundingBox3D().MaximumPoint.Z),
					lowerStorey.GetVariable(truss.GetBoundingBox3D().MinimumPoint.Z),
				};

				// Only trusses and shells get a per-storey variable, and only in a full model;
				// supports never do.
				if (fullModel)
				{
					utilizationSlacks.Add(storeyVariables.GetVariable(truss.Truss.Element.Storey));
				}

				truss.SetResultantForceInLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks, addSlack);
			}

			foreach (var lineSupport in lineSupports)
			{
				var planesVariable = planesVariableService.GetVariable(lineSupport.Get3DLine());
				var utilizationSlacks = new List<Variable>
				{
					maximumUtilizationSlack,
					planesVariable,
					higherStorey.GetVariable(lineSupport.GetBoundingBox3D().MaximumPoint.Z),
					lowerStorey.GetVariable(lineSupport.GetBoundingBox3D().MinimumPoint.Z),
				};
				lineSupport.SetResultantForceInLoadCombination(loadCombinationGuid, utilizationSlacks, addSlack);
			}

			foreach (var shellElement in shellElements)
			{
				var planesVariable = planesVariableService.GetVariable(shellElement.GetPlane());

				var utilizationSlacks = new List<Variable>
				{
					maximumUtilizationSlack,
					planesVariable,
					higherStorey.GetVariable(shellElement.GetBoundingBox3D().MaximumPoint.Z),
					lowerStorey.GetVariable(shellElement.GetBoundingBox3D().MinimumPoint.Z),
				};

				if (fullModel)
				{
					utilizationSlacks.Add(storeyVariables.GetVariable(shellElement.GetShell().Element.Storey));
				}

				shellElement.SetLoadCombination(loadCombination, gammaSelfWeight,utilizationSlacks, addSlack);
			}

			// Runs after every element has been given its variables for this load combination.
			foreach (var node in nodes)
			{
				node.SetEquilibriumConstraints(loadCombinationGuid);
			}

			// The services set their coefficients only after all elements have requested their
			// variables.
			planesVariableService.SetCoefficients();
			higherStorey.SetCoefficients();
			lowerStorey.SetCoefficients();

			if (fullModel)
			{
				storeyVariables.SetCoefficients();
			}

			// OptimizeElements maximizes the objective, so the shared utilization variable is
			// pushed upward with weight 6, alongside whatever coefficients the services wrote.
			solver.Objective()
				.SetCoefficient(maximumUtilizationSlack, 6);

			AddEquilibriumConstraintsBetweenEdges();

			// The caller passes this variable to OptimizeElements to read its solution value.
			return maximumUtilizationSlack;
		}

		/// <summary>
		/// Reads values that OptimizeElements stored in the elements, so it follows a successful
		/// optimization; fake point supports are skipped, while fake line supports are still saved
		/// through a separate conversion.
		/// </summary>
		public void SaveResults(IUnitOfWork unitOfWork, Guid loadCombinationGuid)
		{
			foreach (var shellElement in GetShellElements())
			{
				unitOfWork.DimensionResultRepository.AddRange(shellElement.GetDimensionResult());
			}

			foreach (var truss in GetTrusses())
			{
				unitOfWork.BarResultRepository.Add(truss.GetTrussForce());
			}

			unitOfWork.PointSupportResultRepository.AddRange(pointSupports
				.Where(x => !x.IsFake)
				.Select(x => x.ConvertToPointSupportResult()));

			unitOfWork.DimensionResultRepository.AddRange(new LineSupportResultConverter()
				.ConvertToDimensionResult(
					lineSupports.Where(x => !x.IsFake)
						.ToList(),
					loadCombinationGuid));

			unitOfWork.DimensionResultRepository.AddRange(new LineSupportResultConverter()
				.ConvertFakeLineSupportToDimensionResult(
					lineSupports.Where(x => x.IsFake)
						.ToList(),
					loadCombinationGuid));
		}

		public double OptimizeElements(Variable optimumSolution)
		{
			solver.Objective()
				.SetMaximization();

			// Any status other than OPTIMAL returns positive infinity, and the elements keep their
			// previous resultants.
			if (solver.Solve() != Solver.ResultStatus.OPTIMAL)
			{
				return double.PositiveInfinity;
			}

			// Results are copied only after an optimal solve, because the resultants read solution
			// values from the solver.
			foreach (var truss in trusses)
			{
				truss.SetResultant();
			}

			foreach (var lineSupport in lineSupports)
			{
				lineSupport.SetEdgeResultants();
			}

			foreach (var shellElement in shellElements)
			{
				shellElement.SetEdgeResultants();
				// Runs for each shell right after its own edge resultants are set.
				shellElement.OptimizeDetach();
			}
			return optimumSolution.SolutionValue();
		}

		/// <summary>
		/// Called at the end of SetLoadCombination, after the nodes and services have been set up.
		/// </summary>
		private void AddEquilibriumConstraintsBetweenEdges()
		{
			foreach (var shellElement in shellElements)
			{
				foreach (var edge in shellElement.GetEdges())
				{
					edge.AddEquilibriumConstraintBetweenEdges();
				}
			}
		}

		/// <summary>
		/// Three passes, each over every shell before the next one begins, so each pass sees what
		/// the previous pass did to all shells.
		/// </summary>
		private void JoinPlasticEdges()
		{
			var shells = GetShellElements();
			var lineSupports = GetLineSupports();

			foreach (var shell in shells)
			{
				var boundingBox = shell.GetShell().GetBoundingBox3D();
				// A shell gets fake edges only toward shells with a non-parallel normal, an
				// intersecting bounding box and a different Guid; for example, two perpendicular
				// walls whose boxes touch each receive a fake edge toward the other.
				shell.AddFakeEdgeToOtherElements(shells.Where(x =>
						!shell.GetPlane().NormalVector3D.IsParallel(x.GetPlane().NormalVector3D, 6) &&
						x.GetShell().IsBoxIntersecting(boundingBox) &&
						shell.GetElementGuid() != x.GetElementGuid())
					.ToList());
			}

			foreach (var shell in shells)
			{
				var boundingBox = shell.GetShell().GetBoundingBox3D();
				// Unlike the pass above, this filter checks only bounding boxes, so parallel
				// neighbours are included as well.
				shell.SplitEdges(shells.Where(x => x.IsBoxIntersecting(boundingBox)), lineSupports);
			}

			foreach (var shell in shells)
			{
				shell.JoinEdgesToOtherElementsEdges(shells);
				shell.JoinEdgesToSupports(lineSupports);
			}
		}

		/// <summary>
		/// Each shell is offered the whole truss list, and the shell decides which trusses it
		/// connects to.
		/// </summary>
		private void JoinShellWithTrusses()
		{
			foreach (var shell in GetShellElements())
			{
				shell.ConnectTrusses(GetTrusses());
			}
		}
	}
}

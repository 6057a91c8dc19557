/*
 * Holds the nodes and elements read from an analysis export together with per-load-combination
 * results, and turns grouped element results into edge results for bars, line connections, line
 * supports and point supports. Each Create method looks up the LoadCombinationResult by guid and
 * returns silently if none matches. It then picks the element results on the requested edge,
 * converts each one through EdgePointResult, sets the edge length and appends the edge to one list
 * of that combination. Nodes must be ordered so that the 1-based serial numbers in
 * SerialNumberOfNodeList index into it. The constructor does not create LoadCombinations or the
 * cover load lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Functions;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class ResultAnalysis
	{
		/// <summary>
		/// For each node i, 7 variables are exported : 
		/// 1. node number 
		/// 2-4. node coordinates 
		/// 5-7. node displacements 

		/// For each shell element  i, 29 variables are exported :
		/// 1. element number  
		/// 2-5. serial numbers of nodes 
		/// 6. elements material number (prop after labb) 
		/// 7.  material group number 
		/// 8-10. X, Y, Z slope 1
		/// 11-13. X, Y, Z slope 2 
		/// 14-16. X, Y, Z slope 3 
		/// 17-19. Principal stresses at corner 1 in top surface 
		/// 20-22. Principal stresses at corner 1 in bottom surface
		/// 23-25. Principal stresses at corner 3 in top surface
		/// 26-28. Principal stresses at corner 3 in bottom surface 
		/// 29. Maximum shear stress at corner 1


		/// For each bar element i, 18 variables are exported : 
		/// 1. element number 
		/// 2. node 1 for the bar 
		/// 3. node 2 for the bar 
		/// 4. group number 
		/// 5. crossection number 
		/// 6. axial force at node 1 
		/// 7. shear force 1 direction at node 1 
		/// 8. shear force 2 direction at node 1 
		/// 9. crossection x-area 
		/// 10. crossection y-area 
		/// 11. crossection z-area 
		/// 12. torsion moment at node 1  
		/// 13. bending moment y-direction at node 1  
		/// 14. bending moment z-direction at node 1  
		/// 15-18 same quantities at node 2
		/// </summary>

		public ResultAnalysis()
		{
			DataItem = new List<int>();
			Nodes = new List<Node>();
			Elements = new List<Element>();
		}

		public List<int> DataItem { get; set; }

		public List<Element> Elements { get; set; }

		public List<Node> Nodes { get; set; }

		public List<LoadCombinationResult> LoadCombinations { get; set; }

		/// <summary>
		/// Returns the first combination with that guid, or null if none matches; throws if
		/// LoadCombinations was never assigned.
		/// </summary>
		public LoadCombinationResult GetLoadCombinationResult(Guid guid)
		{
			return
				LoadCombinations.FirstOrDefault(x => x.LoadCombination == guid);
		}

		public List<LoadCaseResult> CoverPointLoads { get; set; }

		public List<LoadCaseResult> CoverLineLoads { get; set; }

		/// <summary>
		/// Returns null when no load case matches; if several match, the first one is returned.
		/// </summary>
		public LoadCaseResult GetCoverPointLoads(Guid loadcaseguid)
		{
			return CoverPointLoads.FirstOrDefault(x => x.LoadCase == loadcaseguid);
		}

		public LoadCaseResult GetCoverLineLoads(Guid loadcaseguid)
		{
			return CoverLineLoads.FirstOrDefault(x => x.LoadCase == loadcaseguid);
		}

		/// <summary>
		/// Truss counts as Bar and FictiousShell counts as Shell; for example, elements [Bar,
		/// Truss, Shell] give 2 for Bar and 1 for Shell. Asking for Truss or FictiousShell counts
		/// only that exact type.
		/// </summary>
		public int NumberOfElements(ElementType elementType)
		{
			var count = 0;
			foreach (var element in Elements)
			{
				if (element.ElementType == elementType)
				{
					count++;
				}
				if (elementType == ElementType.Bar && element.ElementType == ElementType.Truss)
				{
					count++;
				}
				if (elementType == ElementType.Shell && element.ElementType == ElementType.FictiousShell)
				{
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// edgeConnection chooses line connection output, with three points per element result
		/// (shear force indices 0, 1, 2), or bar output, with two points (indices 0 and 1). Only
		/// the middle points also go to AveragePointEdgeResults.
		/// </summary>
		public void CreateEdgeResult(bool edgeConnection, Guid shellBarId, int edgeIndex, bool movingLocal, Point3D pointFrom, Point3D pointTo,
			Quaternion quaternion, Point3D placement, Guid loadCombinationGuid, bool circle = false, double radius = 0, double startAngle = 0, double endAngle = 0, bool clockWise = true)
		{
			var loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
			if (loadCombinationResult == null)
			{
				return;
			}

			var edgeResult = new EdgeResult
			{
				ShellBarId = shellBarId,
				EdgeIndex = edgeIndex,
				MovingLocal = movingLocal,
				StartPoint = pointFrom,
				EndPoint = pointTo
			};

			// shellBarId must already have been grouped through AddElementResult; otherwise the
			// dictionary lookup throws KeyNotFoundException.
			var results = loadCombinationResult.ElementResultEdges[shellBarId].Where(x => x.Element.EdgeIndex == edgeIndex).ToList();

			if (results.Count > 0)
			{
				// The first node of the first matching element is the reference for AngleInCircle;
				// the minus one turns its 1-based serial number into a list index.
				var Node = Nodes[results[0].Element.SerialNumberOfNodeList[0] - 1];

				// Computed once, so every element result on this edge is offset by the same
				// start-up angle.
				var startUpAngle = ResultAnalysisFunctions.AngleInCircle(pointFrom, Node, quaternion, placement, clockWise, startAngle);

				foreach (var elementResult in results)
				{
					var nodeEdgeResult = EdgePointResult(0, pointFrom, pointTo, quaternion, placement, circle, radius, startAngle, endAngle, clockWise, elementResult, startUpAngle);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResult);

					int index;
					if (edgeConnection)
					{
						var nodeEdgeResultMiddel = EdgePointResult(1, pointFrom, pointTo, quaternion, placement, circle, radius, startAngle, endAngle, clockWise, elementResult, startUpAngle);
						edgeResult.NodeEdgeResults.Add(nodeEdgeResultMiddel);
						edgeResult.AveragePointEdgeResults.Add(nodeEdgeResultMiddel);
						index = 2;
					}
					else
					{
						index = 1;
					}

					var nodeEdgeResultEnd = EdgePointResult(index, pointFrom, pointTo, quaternion, placement, circle, radius, startAngle, endAngle, clockWise, elementResult, startUpAngle);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResultEnd);
				}
			}

			if (circle)
			{
				// Arc length from the angle span, for example radius 2 and angles 0 to 1.5 give 3.
				// This is a true arc length only if the angles are in radians.
				edgeResult.Length = radius * (endAngle - startAngle);
			}
			else
			{
				edgeResult.Length = pointFrom.LengthToPoint(pointTo);
			}

			if (edgeConnection)
			{
				loadCombinationResult.LineConnectionEdgeResults.Add(edgeResult);
			}
			else
			{
				loadCombinationResult.BarEdgeResults.Add(edgeResult);
			}
		}

		/// <summary>
		/// Unlike CreateEdgeResult, this scans every group instead of indexing by shellBarId, so an
		/// unknown id gives an edge with no node results rather than an exception. Each match
		/// contributes start, middle and end points (indices 0, 1, 2), computed with no rotation or
		/// placement. The stored EdgeIndex is 0 whatever edgeIndex was matched.
		/// </summary>
		public void CreateLineSupportEdgeResult(Guid shellBarId, int edgeIndex, Point3D pointFrom, Point3D pointTo
			, Guid loadCombinationGuid)
		{
			var loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
			if (loadCombinationResult == null)
			{
				return;
			}

			var edgeResult = new EdgeResult
			{
				ShellBarId = shellBarId,
				EdgeIndex = 0,
				MovingLocal = false,
				StartPoint = pointFrom,
				EndPoint = pointTo
			};

			var results = new List<ElementResult>();
			foreach (var pair in loadCombinationResult.ElementResultEdges)
			{
				foreach (var elementResult in pair.Value)
				{
					var element = elementResult.Element;
					if (edgeIndex == element.EdgeIndex)
					{
						if (shellBarId == elementResult.Element.ShellBarId)
						{
							results.Add(elementResult);
						}
					}
				}
			}

			if (results.Count > 0)
			{
				foreach (var elementResult in results)
				{
					var nodeEdgeResultStart = EdgePointResult(0, pointFrom, pointTo, null, null, false, 0, 0, 0, false, elementResult, 0);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResultStart);
					var nodeEdgeResultMiddel = EdgePointResult(1, pointFrom, pointTo, null, null, false, 0, 0, 0, false, elementResult, 0);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResultMiddel);
					edgeResult.AveragePointEdgeResults.Add(nodeEdgeResultMiddel);
					var nodeEdgeResultEnd = EdgePointResult(2, pointFrom, pointTo, null, null, false, 0, 0, 0, false, elementResult, 0);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResultEnd);
				}
			}

			edgeResult.Length = pointFrom.LengthToPoint(pointTo);
			loadCombinationResult.LineSupportEdgeResults.Add(edgeResult);
		}

		/// <summary>
		/// Start and end are the same point, so the length is 0 and each matching element result
		/// contributes only its index-0 shear force and node.
		/// </summary>
		public void CreatePointSupportEdgeResult(Guid shellBarId, int edgeIndex, Point3D point
			, Guid loadCombinationGuid)
		{
			var loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
			if (loadCombinationResult == null)
			{
				return;
			}

			var edgeResult = new EdgeResult
			{
				ShellBarId = shellBarId,
				EdgeIndex = edgeIndex,
				MovingLocal = false,
				StartPoint = point,
				EndPoint = point
			};

			var results = new List<ElementResult>();
			foreach (var pair in loadCombinationResult.ElementResultEdges)
			{
				foreach (var elementResult in pair.Value)
				{
					var element = elementResult.Element;
					if (edgeIndex == element.EdgeIndex)
					{
						if (shellBarId == elementResult.Element.ShellBarId)
						{
							results.Add(elementResult);
						}
					}
				}
			}

			if (results.Count > 0)
			{
				foreach (var elementResult in results)
				{
					var nodeEdgeResultStart = EdgePointResult(0, point, point, null, null, false, 0, 0, 0, false, elementResult, 0);
					edgeResult.NodeEdgeResults.Add(nodeEdgeResultStart);
				}
			}

			edgeResult.Length = 0;
			loadCombinationResult.PointSupportEdgeResults.Add(edgeResult);
		}

		/// <summary>
		/// shearForceIndex selects both the force and the node, so ShearForces and
		/// SerialNumberOfNodeList need at least shearForceIndex + 1 entries. The start-up angle is
		/// added to both the start and end angles before GetLocalX places the node along the edge.
		/// </summary>
		private NodeEdgeResult EdgePointResult(int shearForceIndex, Point3D pointFrom, Point3D pointTo, Quaternion quaternion, Point3D placement, bool circle, double radius, double startAngle, double endAngle
			, bool clockWise, ElementResult elementResult, double startUpAngle)
		{
			var nodeEdgeResult = new NodeEdgeResult
			{
				InternalForce = elementResult.ShearForces[shearForceIndex],
				Node = Nodes[elementResult.Element.SerialNumberOfNodeList[shearForceIndex] - 1]
			};

			nodeEdgeResult.X = ResultAnalysisFunctions.GetLocalX(pointFrom, pointTo, nodeEdgeResult.Node, quaternion, placement, circle, radius, startAngle + startUpAngle, endAngle + startUpAngle, clockWise);

			return nodeEdgeResult;
		}
	}
}

/*
 * Holds the results of one load combination: analysis flags and settings, error codes, and
 * element, node, edge and point results. The constructor creates every collection empty, so
 * callers can add to them without null checks. AddElementResult groups element results by the
 * ShellBarId of their element in ElementResultEdges, and ResultAnalysis reads that dictionary to
 * build edge results for each shell or bar.
 */
using System;
using System.Collections.Generic;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class LoadCombinationResult
	{
		public LoadCombinationResult()
		{
			ElementResults = new List<ElementResult>();
			ElementResultEdges = new Dictionary<Guid, List<ElementResult>>();
			NodeResults = new List<NodeResult>();
			ErrorCode = new List<int>();
			BarEdgeResults = new List<EdgeResult>();
			LineConnectionEdgeResults = new List<EdgeResult>();
			PointSupportEdgeResults = new List<EdgeResult>();
			LineSupportEdgeResults = new List<EdgeResult>();
			PointConnectionResults = new List<PointResult>();
		}

		public int Type { get; set; }

		public bool Active { get; set; }

		public bool Uplift { get; set; }

		public bool Plastic { get; set; }

		public bool Crack { get; set; }

		public bool SecondOrder { get; set; }

		public int ImpShape { get; set; }

		public bool NonLinearSoil { get; set; }

		public int GroundWater { get; set; }

		public int ConstructionStage { get; set; }

		public List<int> ErrorCode { get; set; }

		public List<ElementResult> ElementResults { get; set; }

		public Dictionary<Guid, List<ElementResult>> ElementResultEdges { get; set; }

		public List<NodeResult> NodeResults { get; set; }

		public List<EdgeResult> BarEdgeResults { get; set; }

		public List<EdgeResult> LineConnectionEdgeResults { get; set; }

		public List<EdgeResult> PointSupportEdgeResults { get; set; }

		public List<EdgeResult> LineSupportEdgeResults { get; set; }

		public List<PointResult> PointConnectionResults { get; set; }

		public Guid LoadCombination { get; set; }

		/// <summary>
		/// Appends to the existing list for that id or starts a one-item list, so two results with
		/// the same ShellBarId end up in one list of two. ElementResults is not touched here, and a
		/// null elementResult or Element throws.
		/// </summary>
		public void AddElementResult(ElementResult elementResult)
		{
			var guid = elementResult.Element.ShellBarId;
			if (ElementResultEdges.ContainsKey(guid))
			{
				ElementResultEdges[guid].Add(elementResult);
			}
			else
			{
				ElementResultEdges.Add(guid, new List<ElementResult> { elementResult });
			}
		}
	}
}

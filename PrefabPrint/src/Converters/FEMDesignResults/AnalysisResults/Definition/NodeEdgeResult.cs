/*
 * Pairs a node with the bar internal forces at it and X, a position along an edge that
 * ResultAnalysis fills through GetLocalX.
 */
using Common.FileManagement;
using Common.Geometry;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Functions;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class NodeEdgeResult : ICloneable<NodeEdgeResult>
	{
		public NodeEdgeResult()
		{
			InternalForce = new InternalForceBar();
		}

		public double X { get; set; }

		public Node Node { get; set; }

		public InternalForceBar InternalForce { get; set; }

		/// <summary>
		/// The constructor only creates InternalForce, so this throws if Node was never set.
		/// </summary>
		public NodeEdgeResult DeepCopy()
		{
			return new NodeEdgeResult
			{
				X = X,
				InternalForce = InternalForce.DeepCopy(),
				Node = Node.DeepCopy()
			};
		}

		public NodeEdgeResult ShallowCopy()
		{
			return (NodeEdgeResult)MemberwiseClone();
		}
	}
}

/*
 * Pairs an analysis node with its computed displacement.
 */
namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class NodeResult
	{
		public Node Node { get; set; }

		public Displacement NodeDisplacement { get; set; }
	}
}

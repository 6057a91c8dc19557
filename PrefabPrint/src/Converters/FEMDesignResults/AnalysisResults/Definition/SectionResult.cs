/*
 * Stores start and end positions, directions and load values of a section as plain settable
 * properties.
 */
using Common.Geometry;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class SectionResult
	{
		public Point3D StartDirection { get; set; }

		public Point3D EndDirection { get; set; }

		public Point3D StartPosition { get; set; }

		public Point3D EndPosition { get; set; }

		public double StartLoad { get; set; }

		public double EndLoad { get; set; }
	}
}

/*
 * A finite-element node with an id and a 3D coordinate. DeepCopy also copies the coordinate, while
 * ShallowCopy shares the same Point3D instance.
 */
using Common.FileManagement;
using Common.Geometry;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{
	public class Node : ICloneable<Node>
	{
		public Node()
		{
			Coordinate = new Point3D();
		}

		public int Id { get; set; }

		public Point3D Coordinate { get; set; }

		public Node DeepCopy()
		{
			return new Node
			{
				Id = Id,
				Coordinate = Coordinate.DeepCopy()
			};
		}

		public Node ShallowCopy()
		{
			return (Node)MemberwiseClone();
		}
	}
}

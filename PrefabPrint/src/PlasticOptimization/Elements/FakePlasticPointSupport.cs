/*
 * Pairs a point support with an edge connection; the constructor only stores both references in
 * internal fields.
 */
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Support;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class FakePlasticPointSupport
    {
        internal IPointSupport PointSupport;
        internal IEdgeConnection EdgeConnection;
        public FakePlasticPointSupport(
            IPointSupport pointSupport,
            IEdgeConnection edgeConnection)
        {
            PointSupport = pointSupport;
            EdgeConnection = edgeConnection;
        }
    }
}

/*
 * Pairs an edge connection with an integer line index; both internal fields are assigned in the
 * constructor.
 */
namespace PrefabPrint.PlasticOptimization.Connections;

public class EdgeConnectionWithLineIndex
{
    internal Domain.Models.Dimension.EdgeConnection.IEdgeConnection EdgeConnection;
    internal int LineIndex;

    public EdgeConnectionWithLineIndex(Domain.Models.Dimension.EdgeConnection.IEdgeConnection edgeConnection, int lineIndex)
    {
        this.EdgeConnection = edgeConnection;
        this.LineIndex = lineIndex;
    }
}

/*
 * Builds a graph keyed by integer vertices through chained edge adds and removals. Build then runs
 * from a start vertex.
 */
namespace Common.Optimization.BellManFord.Builder {
    public interface IGraphBuilder<out TReturn> {

        #region | Interface |

        IGraphBuilder<TReturn> AddEdge(int from, int to, double cost);

        IGraphBuilder<TReturn> RemoveEdge(int from, int to);
        IGraphBuilder<TReturn> RemoveEdgesFrom(int from);
        IGraphBuilder<TReturn> RemoveEdgesTo(int to);

        TReturn Build(int from);

        #endregion

    }
}

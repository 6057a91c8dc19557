/*
 * Builds itself, so Build returns this interface. Its queries give minimum costs, edges, one
 * vertex's cost and the path order.
 */
using System.Collections.Generic;

namespace Common.Optimization.BellManFord.Builder {

    public interface IOptimizationGraph : IGraphBuilder<IOptimizationGraph> {

        #region | Interface |

        Dictionary<int, double> GetMinimumCost();

        IList<BellmanFord.Path> GetEdges();

        double GetCostToIndex(int toVertex);

        IList<int> PathOrder(int to);

        #endregion

    }

}

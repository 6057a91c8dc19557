using System.Collections.Generic;
using System.Linq;
using Common.Optimization.BellManFord.Builder;

namespace Common.Optimization.BellManFord
{
    /// <summary>
    /// Cheapest costs from one vertex to all others in a directed graph whose edge costs may be
    /// negative (Bellman-Ford). A vertex that cannot be reached keeps the cost double.MaxValue; an
    /// edge on a negative cycle leaves the costs as found after |V| - 1 rounds.
    /// </summary>
    public sealed class BellmanFord : IOptimizationGraph
    {
        private readonly List<Path> edges = new List<Path>();
        private readonly Dictionary<int, double> minimumCost = new Dictionary<int, double>();
        private readonly Dictionary<int, int> previous = new Dictionary<int, int>();

        /// <summary>
        /// A directed edge and its cost.
        /// </summary>
        public sealed class Path
        {
            public Path(int from, int to, double cost)
            {
                From = from;
                To = to;
                Cost = cost;
            }

            public int From { get; }
            public int To { get; }
            public double Cost { get; }
        }

        public IGraphBuilder<IOptimizationGraph> AddEdge(int from, int to, double cost)
        {
            edges.Add(new Path(from, to, cost));
            return this;
        }

        public IGraphBuilder<IOptimizationGraph> RemoveEdge(int from, int to)
        {
            edges.RemoveAll(x => x.From == from && x.To == to);
            return this;
        }

        public IGraphBuilder<IOptimizationGraph> RemoveEdgesFrom(int from)
        {
            edges.RemoveAll(x => x.From == from);
            return this;
        }

        public IGraphBuilder<IOptimizationGraph> RemoveEdgesTo(int to)
        {
            edges.RemoveAll(x => x.To == to);
            return this;
        }

        public IOptimizationGraph Build(int from)
        {
            minimumCost.Clear();
            previous.Clear();
            foreach (var vertex in edges.SelectMany(x => new[] { x.From, x.To }).Append(from).Distinct())
                minimumCost[vertex] = double.MaxValue;
            minimumCost[from] = 0;

            for (var round = 1; round < minimumCost.Count; round++)
            {
                var changed = false;
                foreach (var edge in edges)
                {
                    if (minimumCost[edge.From] == double.MaxValue || minimumCost[edge.From] + edge.Cost >= minimumCost[edge.To])
                        continue;

                    minimumCost[edge.To] = minimumCost[edge.From] + edge.Cost;
                    previous[edge.To] = edge.From;
                    changed = true;
                }

                if (!changed)
                    break;
            }

            return this;
        }

        public Dictionary<int, double> GetMinimumCost() => minimumCost;

        public IList<Path> GetEdges() => edges;

        public double GetCostToIndex(int toVertex) => minimumCost.TryGetValue(toVertex, out var cost) ? cost : double.MaxValue;

        public IList<int> PathOrder(int to)
        {
            var order = new List<int>();
            if (GetCostToIndex(to) == double.MaxValue)
                return order;

            for (var vertex = to; ; vertex = previous[vertex])
            {
                order.Insert(0, vertex);
                if (!previous.ContainsKey(vertex) || order.Count > minimumCost.Count)
                    break;
            }

            return order;
        }
    }
}

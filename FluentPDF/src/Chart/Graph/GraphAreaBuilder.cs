/*
 * Turns the chart's graphs into a list of merged Y bands and records which graph layers fall
 * inside, on the edges of, or outside each band. Create builds candidate bands from graph peaks,
 * drops exact duplicates and sorts them by span. It then merges near-equal bands through
 * FilterGraphAreas and GraphArea.IsInside, and classifies the layers against each survivor. The
 * returned list starts with one extra band listing every layer as all off, followed by the merged
 * bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.ExtensionMethods;

namespace FluentPDF.Chart.Graph
{
    internal class GraphAreaBuilder
    {
        private readonly IChartBuilder chartBuilder;

        public GraphAreaBuilder(IChartBuilder chartBuilder)
        {
            this.chartBuilder = chartBuilder;
        }

        public List<GraphArea> Create(double mergeAreaTolerance)
        {
            // A zero step would leave the tolerance loop in FilterGraphAreas at the same value
            // forever, so a non-positive input becomes a tiny positive tolerance.
            if (mergeAreaTolerance <= 0)
            {
                mergeAreaTolerance = 0.00000001;
            }

            var graphs = chartBuilder.GetGraphs().GraphBuilders;
            var graphAreas = new List<GraphArea>();

            // Each outer graph pairs its minimum peak with the maximum peak of every graph, itself
            // included, so n graphs give n×n candidate bands before duplicates are removed.
            foreach (var graph in graphs)
            {
                graphAreas.AddRange(graphs.Select(
                    graphBuilder => new GraphArea
                    {
                        YMin = graph.MinPeakPoint.GetY().Round(6),
                        YMax = graphBuilder.MaxPeakPoint.GetY().Round(6)
                    }));
            }

            //order and remove duplicates
            graphAreas = graphAreas.Distinct(new GraphAreaComparer()).OrderByDescending(x => x.SpanArea).ToList();

            // Because of the descending sort, earlier and wider bands get the first chance to
            // absorb later, narrower ones.
            graphAreas = FilterGraphAreas(graphAreas, mergeAreaTolerance);

            foreach (var graphArea in graphAreas)
            {
                // A layer is inside when both of its peaks lie within the band's widest range.
                // AnyOnYMin and AnyOnYMax take layers whose minimum or maximum peak lies within
                // the recorded range of absorbed minimums or maximums.
                graphArea.InsideGraphArea.AddRange(
                    graphs.Where(x =>
                            x.MaxPeakPoint.GetY().Round(6) <= graphArea.LargestYMaxValue && x.MinPeakPoint.GetY().Round(6) >= graphArea.SmallestYMinValue)
                        .Select(x => x.LayerId));
                graphArea.AnyOnYMin.AddRange(
                    graphs.Where(x => x.MinPeakPoint.GetY().Round(6) <= graphArea.LargestYMinValue && x.MinPeakPoint.GetY().Round(6) >= graphArea.SmallestYMinValue)
                        .Select(x => x.LayerId));
                graphArea.AnyOnYMax.AddRange(
                    graphs.Where(x => x.MaxPeakPoint.GetY().Round(6) <= graphArea.LargestYMaxValue && x.MaxPeakPoint.GetY().Round(6) >= graphArea.SmallestYMaxValue)
                        .Select(x => x.LayerId));
                // AllOff and OutSide receive the same layers: those with a peak beyond the widest
                // range, which is exactly the complement of InsideGraphArea.
                graphArea.AllOff.AddRange(
                    graphs.Where(x => x.MaxPeakPoint.GetY().Round(6) > graphArea.LargestYMaxValue || x.MinPeakPoint.GetY().Round(6) < graphArea.SmallestYMinValue).Select(x => x.LayerId));
                graphArea.OutSide.AddRange(
                    graphs.Where(x => x.MaxPeakPoint.GetY().Round(6) > graphArea.LargestYMaxValue || x.MinPeakPoint.GetY().Round(6) < graphArea.SmallestYMinValue)
                        .Select(x => x.LayerId));
            }

            // The leading band is set through its fields rather than through YMin and YMax, so its
            // YMin, YMax and spans stay 0. It copies the bounds of the last band in span order.
            // Last() throws when no bands exist.
            var completeArea = new List<GraphArea>
            {
                new GraphArea
                {
                    LargestYMaxValue = graphAreas.Last().LargestYMaxValue, 
                    SmallestYMinValue = graphAreas.Last().SmallestYMinValue,
                    AllOff = graphs.Select(x=>x.LayerId).ToList()
                }
            };
            completeArea.AddRange(graphAreas);
            return completeArea;
        }

        internal List<GraphArea> FilterGraphAreas(List<GraphArea> graphAreas, double mergeAreaTolerance)
        {
            // Tolerance rises in steps of a tenth of mergeAreaTolerance so the closest bands merge
            // first. The 1e-6 slack keeps the final step despite floating-point drift. That gives
            // ten passes for a large tolerance, but about a thousand for the 1e-8 fallback.
            for (var tolerance = 0.1 * mergeAreaTolerance;
                tolerance <= mergeAreaTolerance + Math.Pow(10, -6);
                tolerance += 0.1 * mergeAreaTolerance)
            {
                for (var i = 0; i < graphAreas.Count; i++)
                {
                    var graphArea = graphAreas[i];

                    for (var j = i + 1; j < graphAreas.Count; j++)
                    {
                        var compareGraphArea = graphAreas[j];

                        if (graphArea.IsInside(compareGraphArea, tolerance))
                        {
                            // Removing at j shifts the next band into slot j, and j-- makes the
                            // loop check it. The band at i keeps widening as it absorbs others.
                            graphAreas.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
            
            return graphAreas;
        }
    }
}

/*
 * Collects point series and derives outlines from them: for each X among the series' inner points,
 * the highest Y, the lowest Y and the largest absolute Y. AddPointSeries stores series, Build
 * computes the outlines before returning the graph builder, and GetAllPoints flattens everything.
 * Each outline starts at (0,0) and ends at zero on its last X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    internal class GraphGroup : IPointSeriesBuilder, IMaxMinGroupBuilder<IPointSeriesBuilder>
    {
        private readonly GraphBuilder graphBuilder;
        internal List<List<PdfPoint>> GraphPoints = new List<List<PdfPoint>>();
        internal List<PdfPoint> MaxPoints = new List<PdfPoint>();
        internal List<PdfPoint> MinPoints = new List<PdfPoint>();
        /// <summary>
        /// Largest magnitude at each X; a maximum of 3 and a minimum of -4 give 4.
        /// </summary>
        internal List<PdfPoint> AbsoluteMaxPoints = new List<PdfPoint>();

        public GraphGroup(GraphBuilder graphBuilder)
        {
            this.graphBuilder = graphBuilder;
        }

        public IPointSeriesBuilder AddPointSeries(List<PdfPoint> points)
        {
            GraphPoints.Add(points);
            return this;
        }

        public IMaxMinGraphBuilder Build()
        {
            CalculateMaxMinPoints();
            return graphBuilder;
        }

        internal List<PdfPoint> GetAllPoints()
        {
            return GraphPoints.SelectMany(y => 
                y.ToArray()).ToList();
        }

        internal void CalculateMaxMinPoints()
        {
            var xValues = GraphPoints.SelectMany(p => p.Select(y => y.GetX())).Distinct().OrderBy(x => x).ToList();
            var cleanGraphPoints = new List<List<PdfPoint>>();
            // Copies are trimmed so GraphPoints stays intact; dropping each series' first and last
            // point means every series needs at least two points, otherwise RemoveAt throws.
            cleanGraphPoints.AddRange(GraphPoints.Select(x => new List<PdfPoint>(x.Select(y => y))));
            cleanGraphPoints.ForEach(x => x.RemoveAt(0));
            cleanGraphPoints.ForEach(x => x.RemoveAt(x.Count - 1));

            // The same (0,0) instance starts all three outlines, and the lists are appended to
            // without being cleared first.
            var tempPoint = new PdfPoint(0, 0);
            MaxPoints.Add(tempPoint);
            MinPoints.Add(tempPoint);
            AbsoluteMaxPoints.Add(tempPoint);
            foreach (var xValue in xValues)
            {
                // X values must match exactly; an X that appears only at series ends yields
                // nothing and is skipped.
                var temp = cleanGraphPoints.SelectMany(x => x).Where(x => x.GetX().Equals(xValue)).ToList();
                if (temp.Count < 1) continue;
                
                var pMax = temp.Max(x => x.GetY());
                var pMin = temp.Min(x => x.GetY());
                var pAbsMax = Math.Max(Math.Abs(pMax), Math.Abs(pMin));
                MaxPoints.Add(new PdfPoint(xValue, pMax));
                MinPoints.Add(new PdfPoint(xValue, pMin));
                AbsoluteMaxPoints.Add(new PdfPoint(xValue, pAbsMax));
            }
            
            // Series (0,0),(1,3),(2,5),(3,0) and (0,0),(1,-4),(2,2),(3,0) give MaxPoints
            // (0,0),(1,3),(2,5),(2,0) and MinPoints (0,0),(1,-4),(2,2),(2,0).
            var lastPoint = new PdfPoint(MaxPoints.Last().GetX(), 0);
            MaxPoints.Add(lastPoint);
            MinPoints.Add(lastPoint);
            AbsoluteMaxPoints.Add(lastPoint);
        }
    }
}

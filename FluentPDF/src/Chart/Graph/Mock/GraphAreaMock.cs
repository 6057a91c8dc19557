/*
 * Supplies a fixed sample set of Y ranges as GraphArea objects, sorted by OriginalSpanArea from
 * largest to smallest. The pairs include mixed signs, a zero-width range, a range symmetric around
 * zero, ranges starting at zero, an all-positive range, and large and fractional bounds, the same
 * kinds of input the axis snapping has to handle.
 */
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Chart.Graph.Mock
{
    internal class GraphAreaMock
    {
        public List<GraphArea> GraphAreaList()
        {
            return new List<GraphArea>
            {
                new GraphArea
                {
                    // Each entry sets only YMax and YMin.
                    YMax = 13, YMin = -7
                },
                new GraphArea
                {
                    YMax = 10, YMin = 10
                },
                new GraphArea
                {
                    YMax = 12, YMin = -12
                },
                new GraphArea
                {
                    YMax = 15, YMin = 0
                },
                new GraphArea
                {
                    YMax = 1000, YMin = 0
                },
                new GraphArea
                {
                    YMax = 1234, YMin = -42
                },
                new GraphArea
                {
                    YMax = 23456, YMin = 12345
                },
                new GraphArea
                {
                    YMax = 12345, YMin = -12345
                },
                new GraphArea
                {
                    YMax = 1, YMin = -5648
                },
                new GraphArea
                {
                    YMax = 10, YMin = -5048
                },
                new GraphArea
                {
                    YMax = 3.769, YMin = -265.8
                },
            }.OrderByDescending(x => x.OriginalSpanArea).ToList();
        }
    }
}

/*
 * Computes one bounding box around every graph in the chart: the lower-left corner takes the
 * smallest X and smallest Y of all graphs' lower-left corners, and the upper-right corner takes
 * the largest X and largest Y of their upper-right corners.
 */
using FluentPDF.Chart.Graph;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Mathematical;
using FluentPDF.Text.Regular;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Chart
{
    public class Graphs : IBoundingBox
    {
        /// <summary>
        /// With no graph builders, LINQ Min and Max on the empty sequence throw
        /// InvalidOperationException.
        /// </summary>
        public PdfPoint LeftLowerCorner() =>
            new PdfPoint(
                GraphBuilders.Select(x => x.LeftLowerCorner().GetX()).Min(),
                GraphBuilders.Select(x => x.LeftLowerCorner().GetY()).Min()
            );

        public PdfPoint RightTopCorner() =>
            new PdfPoint(
                GraphBuilders.Select(x => x.RightTopCorner().GetX()).Max(),
                GraphBuilders.Select(x => x.RightTopCorner().GetY()).Max()
            );

        internal readonly IList<GraphBuilder> GraphBuilders = new List<GraphBuilder>();
    }
}

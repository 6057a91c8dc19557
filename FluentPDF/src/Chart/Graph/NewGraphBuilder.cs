/*
 * Starts a new chart: NewGraph creates a ChartBuilder on the shared PDF builder and returns it as
 * the first step of a width-then-height chain.
 */
using FluentPDF.File;

namespace FluentPDF.Chart.Graph
{
    internal class NewGraphBuilder : INewGraphBuilder
    {
        private readonly IPdfBuilder pdfBuilder;
        public NewGraphBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public FluentPDF.Common.Size.IWidthBuilder<FluentPDF.Common.Size.IHeightBuilder<IUserChartBuilder>> NewGraph()
        {
            return new ChartBuilder(pdfBuilder);
        }
    }
}

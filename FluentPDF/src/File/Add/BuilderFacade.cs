/*
 * Hands out fluent builders for text, pages, tables, graphs, icons, sections and canvases, each
 * bound to the same iTextBuilder. The facade also keeps the CanvasBuilder most recently created by
 * Canvas(). Table() and Section() pass that canvas on, and ContinueCanvas() returns it, so until
 * Canvas() has been called they all receive null.
 */
using FluentPDF.Canvas;
using FluentPDF.Chart.Graph;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Table.Column;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Sections;

namespace FluentPDF.File.Add
{
    internal class BuilderFacade : IBuilderFacade
    {
        #region variables

        private readonly iTextBuilder pdfBuilder;

        /// <summary>
        /// Replaced on every Canvas() call; this is the only state the facade carries between
        /// calls.
        /// </summary>
        private CanvasBuilder canvas;

        #endregion variables

        #region constructor

        public BuilderFacade(iTextBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        #endregion constructor

        #region methodsè

        public IRegularTextBuilder Text()
        {
            return new RegularTextBuilder(this.pdfBuilder, "");
        }

        public IRegularTextBuilder Text(string text)
        {
            return new RegularTextBuilder(this.pdfBuilder, text);
        }

        public IRegularTextBuilder Text(double value)
        {
            // Numbers are turned into text through the document's Decimal settings before the text
            // builder sees them.
            return new RegularTextBuilder(this.pdfBuilder, this.pdfBuilder.Settings.Decimal.ConvertValue(value));
        }

        public INewPageBuilder Page()
        {
            return new NewPageBuilder(this.pdfBuilder);
        }

        public IColumnAddLayerBuilder Table()
        {
            return new ColumnBuilder(this.pdfBuilder, this.canvas);
        }

        public INewGraphBuilder Graph()
        {
            return new NewGraphBuilder(this.pdfBuilder);
        }

        public IFontTypeBuilder Images()
        {
            return new FontTypeBuilder(this.pdfBuilder);
        }

        public ITextBuilder<ISectionBuilder> Section(SectionType type)
        {
            return new SectionBuilder(this.pdfBuilder, this.canvas, type);
        }

        public IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> Canvas()
        {
            // Any earlier canvas is dropped here, so later tables, sections and ContinueCanvas()
            // use this one.
            this.canvas = new CanvasBuilder(this.pdfBuilder);
            return this.canvas;
        }

        public ICanvasBuilderFacade ContinueCanvas()
        {
            return this.canvas;
        }

        #endregion methods
    }
}

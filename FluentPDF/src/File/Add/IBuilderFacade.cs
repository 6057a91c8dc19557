using FluentPDF.Chart.Graph;
using FluentPDF.Enum;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Text.Regular;
using System.Linq;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Sections;
using FluentPDF.Canvas;
using FluentPDF.Text.FontAwesome;

namespace FluentPDF.File.Add
{
    /// <summary>
    /// Entry point for adding content; text methods come from ITextBuilder.
    /// </summary>
    public interface IBuilderFacade : ITextBuilder<IRegularTextBuilder>, IFluentInterface
    {
        /// <summary>
        /// Start by selecting a symbol font family. The listed symbols are from fontawesome.com (version 5.15.3)
        /// </summary>
        /// <returns></returns>
        IFontTypeBuilder Images();
        /// <summary>
        /// Start [h1] 1. NameOfChapter [h2] 1.1 Title [h3] 1.1.1 title1 [h4]
        /// 
        /// [h1] 1.2 Title2 [h2] 1.2.1 title1 [h3] 1.2.2 title2 [h4] 1.2.2.1 Title1 [etc.]
        /// </summary>
        /// <returns></returns>
        ITextBuilder<ISectionBuilder> Section(SectionType type = SectionType.Chapter);
        /// <summary>
        /// Adds a canvas to the PDF document, this allow for the drawing of graphs, etc.
        /// </summary>
        /// <returns></returns>
        IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> Canvas();
        /// <summary>
        /// Epic New Page!
        /// </summary>
        /// <returns></returns>
        INewPageBuilder Page();
        /// <summary>
        /// Start with amount of columns and gridLayerName, then Column
        /// </summary>
        /// <returns></returns>
        IColumnAddLayerBuilder Table();
        /// <summary>
        /// Starts a graph; the chain continues from INewGraphBuilder.
        /// </summary>
        INewGraphBuilder Graph();
    }
}

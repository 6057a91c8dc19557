using FluentPDF.Common;
using FluentPDF.Common.Style;

namespace FluentPDF.Canvas.Shape.Path
{
    /// <summary>
    /// Style, placement and layer of a drawn path.
    /// </summary>
    public interface IShapeStyleBuilder : ILineWidthBuilder<IShapeStyleBuilder>, IStrokeBuilder<IShapeStyleBuilder>,
        IFillBuilder<IShapeStyleBuilder>, IOpacityBuilder<IShapeStyleBuilder>, IEvenOddBuilder<IShapeStyleBuilder>,
        ILineStyleBuilder<IShapeStyleBuilder>, ITranslationBuilder<IShapeStyleBuilder>, IRotationBuilder<IShapeStyleBuilder>,
        ILayer<IShapeStyleBuilder>, IBuilder<ICanvasBuilderFacade>
    {
    }
}

/*
 * Entry point for structure drawing: a dimension line that needs a start point then an end point,
 * and a Forces facade for loads.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Canvas.Shape.Structure.Force;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Canvas.Shape.Structure
{
    public interface IStructureBuilderFacade : IFluentInterface
    {
        IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>> DimensionLine();

        IForceBuilderFacade Forces { get; }
    }
}

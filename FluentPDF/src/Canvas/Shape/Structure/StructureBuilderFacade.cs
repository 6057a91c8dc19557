/*
 * Groups the structural drawing builders behind one entry point: forces go through a single
 * ForceBuilderFacade bound to the same canvas builder, which recalculates its collectors before
 * measuring bounds, and dimension lines are created straight on the canvas.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Canvas.Shape.Structure.Force;
using FluentPDF.Common;
using System;

namespace FluentPDF.Canvas.Shape.Structure
{
    internal class StructureBuilderFacade : IStructureBuilderFacade, IFluentInterface
    {
        private readonly CanvasBuilder canvasBuilder;

        internal readonly ForceBuilderFacade ForceBuilderFacade;

        internal StructureBuilderFacade(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
            ForceBuilderFacade = new ForceBuilderFacade(canvasBuilder);
        }

        public IForceBuilderFacade Forces => ForceBuilderFacade;

        public IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>> DimensionLine()
        {
            // Added through Create, so the current new-object translation applies.
            return this.canvasBuilder.Create<DimensionBuilder>();
        }

        Type IFluentInterface.GetType() => GetType();
    }
}

/*
 * Entry point for structural loads; each method opens a chain that fixes its required inputs in
 * order. Point force: insertion point. Point moment: insertion point, rotation direction, value.
 * Line load and shear line load: start point, end point. Line moment: start point, end point,
 * start value and end value.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.LineLoad;
using FluentPDF.Canvas.Shape.Structure.Force.LineMoment;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
    public interface IForceBuilderFacade : IFluentInterface
    {
        IInsertionPointBuilder<IPointForceBuilder> PointForce();

        IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>
        > PointMoment();

        IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>> LineLoad();

        IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<
            IMomentLineLoadBuilder>>>> LineMoment();

        IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>> ShearLineLoad();
    }
}

/*
 * Gives the entry points for drawing force symbols. Each method has the shared canvas builder
 * create a new builder for one kind of force. It returns that builder typed as the first stage of
 * a chained interface, so callers must supply points and values in the order the interface types
 * spell out. The facade also holds one set of force collectors for gathering values.
 */
using FluentPDF.Canvas.Shape.Structure.Force.LineLoad;
using FluentPDF.Canvas.Shape.Structure.Force.LineMoment;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
  using Canvas.Shape.Structure.Common;

  internal class ForceBuilderFacade : IForceBuilderFacade, IFluentInterface
  {
    public ForceCollectors ForceCollectors { get; } = new ForceCollectors();

    internal ForceBuilderFacade(CanvasBuilder canvasBuilder)
    {
      this.canvasBuilder = canvasBuilder;
    }

    public IInsertionPointBuilder<IPointForceBuilder> PointForce()
    {
      return canvasBuilder.Create<PointForceBuilder>();
    }

    public IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> PointMoment()
    {
      return canvasBuilder.Create<PointMomentBuilder>();
    }

    public IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>> LineLoad()
    {
      return canvasBuilder.Create<LineLoadBuilder>();
    }

    /// <summary>
    /// The builder created here is MomentLineLineLoadBuilder; its chain takes a start point and an
    /// end point, then a start value and an end value.
    /// </summary>
    public IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>> LineMoment()
    {
      return canvasBuilder.Create<MomentLineLineLoadBuilder>();
    }

    public IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>> ShearLineLoad()
    {
      return canvasBuilder.Create<ShearLineLoadBuilder>();
    }

    private readonly CanvasBuilder canvasBuilder;
  }
}

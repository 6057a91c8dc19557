using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{
    /// <summary>
    /// A point moment: insertion point, direction, value, then style and leader.
    /// </summary>
    public interface IPointMomentBuilder : IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>>,
        IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>, IValueBuilder<IPointMomentBuilder>,
        IColorBuilder<IPointMomentBuilder>, IActionBuilder<IPointMomentBuilder>, IReferenceThisObject<IPointMomentBuilder>,
        ILayer<IPointMomentBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IPointMomentBuilder>>, IBuilder<ICanvasBuilderFacade>,
        ICanvasObjectBuild<IPointMomentBuilder>, IZindex<IPointMomentBuilder>, ISetObjectReference<IPointMomentBuilder>
    {
    }
}

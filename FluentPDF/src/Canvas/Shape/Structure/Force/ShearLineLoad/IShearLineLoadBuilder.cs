using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad
{
    /// <summary>
    /// A shear line load: start and end point, then style and leader.
    /// </summary>
    public interface IShearLineLoadBuilder : IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>>,
        IEndPointBuilder<IShearLineLoadBuilder>, IReactionActionBuilder<IShearLineLoadBuilder>,
        IColorBuilder<IShearLineLoadBuilder>, IActionBuilder<IShearLineLoadBuilder>, IReferenceThisObject<IShearLineLoadBuilder>,
        ILayer<IShearLineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IShearLineLoadBuilder>>, IBuilder<ICanvasBuilderFacade>,
        ICanvasObjectBuild<IShearLineLoadBuilder>, IZindex<IShearLineLoadBuilder>, ISetObjectReference<IShearLineLoadBuilder>
    {
    }
}

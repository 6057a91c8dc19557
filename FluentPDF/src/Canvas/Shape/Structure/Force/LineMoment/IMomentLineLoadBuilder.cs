using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineMoment
{
    /// <summary>
    /// A line moment: start and end point, start and end value, then style and leader.
    /// </summary>
    public interface IMomentLineLoadBuilder : IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>>,
        IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>,
        IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>, IEndValueBuilder<IMomentLineLoadBuilder>,
        IColorBuilder<IMomentLineLoadBuilder>, IActionBuilder<IMomentLineLoadBuilder>, IReferenceThisObject<IMomentLineLoadBuilder>,
        ILayer<IMomentLineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IMomentLineLoadBuilder>>, IBuilder<ICanvasBuilderFacade>,
        ICanvasObjectBuild<IMomentLineLoadBuilder>, IZindex<IMomentLineLoadBuilder>, ISetObjectReference<IMomentLineLoadBuilder>
    {
    }
}

using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    /// <summary>
    /// Line load between two points whose values may differ at each end; color, tension and
    /// compression can be set per end.
    /// </summary>
    public interface ILineLoadBuilder : IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>>,
        IEndPointBuilder<ILineLoadBuilder>,
        IColorBuilder<ILineLoadBuilder>,
        IStartValueBuilder<ILineLoadBuilder>,
        IEndValueBuilder<ILineLoadBuilder>, IActionBuilder<ILineLoadBuilder>, IReferenceThisObject<ILineLoadBuilder>,
        ILayer<ILineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<ILineLoadBuilder>>, IBuilder<ICanvasBuilderFacade>, ICanvasObjectBuild<ILineLoadBuilder>
        , IZindex<ILineLoadBuilder>, ISetObjectReference<ILineLoadBuilder>
    {
        /// <summary>
        /// Changes the reaction color with start value is tension.
        /// </summary>
        /// <param name="isStartValueTension"></param>
        ILineLoadBuilder IsStartValueTension(bool isStartValueTension = false);

        /// <summary>
        /// Changes the reaction color with assigned end value is tension.
        /// </summary>
        ILineLoadBuilder IsEndValueTension(
            bool isEndValueTension = false);

        /// <summary>
        /// Make the wanted compression loads in a different color than the tension loads.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        ILineLoadBuilder CompressionColor(Color color);

        /// <summary>
        /// Colors the tension loads in a given color.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        ILineLoadBuilder TensionColor(Color color);

        /// <summary>
        /// Adds a horizontal or vertical directed reactionEqualActionICon 
        /// intersection point to the line load. If the reaction is small than the 
        /// action, action is used as the equal action. 
        /// </summary>
        /// <param name="reactionEqualActionICon"></param>
        /// <returns></returns>
        ILineLoadBuilder AddReactionEqualActionIcon(bool reactionEqualActionICon = true);
    }
}

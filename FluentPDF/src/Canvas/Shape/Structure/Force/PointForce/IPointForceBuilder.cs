using FluentPDF.Action;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    /// <summary>
    /// Point force at an insertion point; it can also be placed at the end of a line on the same
    /// canvas.
    /// </summary>
    public interface IPointForceBuilder : IInsertionPointBuilder<IPointForceBuilder>,
        IColorBuilder<IPointForceBuilder>, IRotationBuilder<IPointForceBuilder>,
        IActionBuilder<IPointForceBuilder>,
        IReactionActionBuilder<IPointForceBuilder>, IReferenceThisObject<IPointForceBuilder>, ILayer<IPointForceBuilder>,
        IAddMultiLeader<IPointForceMultiLeaderBuilder>, IBuilder<ICanvasBuilderFacade>, ICanvasObjectBuild<IPointForceBuilder>, IZindex<IPointForceBuilder>,
        ISetObjectReference<IPointForceBuilder>
    {
        /// <summary>
        /// Sets a the value of a action.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        IPointForceBuilder Value(double value);

        /// <summary>
        /// Defines the force as a compression force. If it isn't defined
        /// the point force will be displayed as a pressure force.
        /// </summary>
        /// <returns></returns>
        IPointForceBuilder IsCompression(bool isCompression = true);

        /// <summary>
        /// When LineEndInsertionPoint is true, the insertion point will be later defined as the
        /// end of the assigned line.
        /// If the insertionpoint wasn't defined yet It will be later assigned in the release process.
        /// If the line isn't assigend, the AdditionInformationWriter will assign the original insertionpoint.
        /// The point force needs a existing line in the same canvas to work.
        /// </summary>
        /// <param name="isLineEndInsertionPoint"></param>
        /// <returns></returns>
        IPointForceBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true);
    }


    /// <summary>
    /// Public interface for the MultiLeader builder of an pointlineload of an pointForce.
    /// </summary>
    public interface IPointForceMultiLeaderBuilder : IForceMultiLeaderBuilder<IPointForceBuilder>
    {
        /// <summary>
        /// When LineEndInsertionPoint is true, the landingPosition/Text will be later defined as the
        /// end of the assigned line.
        /// If the landingposition wasn't defined yet It will be later assigned in the release process.
        /// If the line isn't no landingPosition is assigned, the AdditionInformationWriter will assign
        /// the original landingPosition.
        /// If multiple pointLoads are owned by the same line the largest value fill be chosen.
        /// The point force needs a existing line in the same canvas to work, that is used for the averaging later.
        /// </summary>
        /// <param name="isLineEndInsertionPoint"></param>
        /// <returns></returns>
        IPointForceMultiLeaderBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true);

    }
}

using FluentPDF.Common;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    /// <summary>
    /// The leader text of a force, then back to the force.
    /// </summary>
    public interface IForceMultiLeaderBuilder<out TBuilder> : IAppendText<IForceMultiLeaderBuilder<TBuilder>>,
        ILayer<IForceMultiLeaderBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}

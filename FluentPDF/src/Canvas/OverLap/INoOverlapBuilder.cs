using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Canvas.OverLap
{
    /// <summary>
    /// How an object of a no-overlap group may move: distance, margins and locked directions.
    /// </summary>
    public interface INoOverlapBuilder<out TBuilder> : IMinimumDistance<INoOverlapBuilder<TBuilder>>, IMargin<INoOverlapBuilder<TBuilder>>,
        IOptimizeDirectionBuilder<INoOverlapBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}

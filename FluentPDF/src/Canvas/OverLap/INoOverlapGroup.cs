/*
 * An object exposes a no-overlap group; joining one by name returns that group's overlap builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap
{
    public interface INoOverlapGroupObject<out TBuilder>
    {
        INoOverlapGroup<TBuilder> NoOverLapGroup { get; }
    }

    public interface INoOverlapGroup<out TBuilder> : IFluentInterface
    {
        INoOverlapBuilder<TBuilder> AddToNoOverlapGroup(string groupName);
    }
}

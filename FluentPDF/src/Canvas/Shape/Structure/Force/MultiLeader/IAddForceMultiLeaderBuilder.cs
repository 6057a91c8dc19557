/*
 * Opens a force multi-leader whose finished chain returns TBuilder.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    public interface IAddForceMultiLeaderBuilder<out TBuilder>
    {
        IForceMultiLeaderBuilder<TBuilder> AddMultiLeader();
    }
}

/*
 * One fluent step: accepts the first object and returns the next builder stage.
 */
namespace Domain.Services.FluentIntersectionBuilder
{
    public interface IFirstObject <in TInput, out TOut>
    {
        TOut SetFirstObject(TInput @object);
    }
}

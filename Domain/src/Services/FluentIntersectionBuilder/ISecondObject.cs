/*
 * Fluent step that accepts the second object and returns the following stage.
 */
namespace Domain.Services.FluentIntersectionBuilder
{
    public interface ISecondObject<in TInput, out TOut>
    {
        TOut SetSecondObject(TInput @object);
    }
}

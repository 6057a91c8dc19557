using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    /// <summary>
    /// The key words a search matches, the most important first.
    /// </summary>
    public interface IKeyWordBuilder<out TParentBuilder> : IFluentInterface
    {
    }
}

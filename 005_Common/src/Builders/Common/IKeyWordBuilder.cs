using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    /// <summary>
    /// Adds the key words a search matches, the most important first, then returns to the parent
    /// builder.
    /// </summary>
    public interface IKeyWordBuilder<out TParentBuilder> : IFluentInterface
    {
        IKeyWordBuilder<TParentBuilder> AddKeyWord(string keyWord);

        TParentBuilder BuildKeyWords();
    }
}

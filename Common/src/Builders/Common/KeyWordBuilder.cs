/*
 * Holds a key-word list, empty at construction; GetKeyWords returns that same list, so callers'
 * additions land in it.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    public sealed class KeyWordBuilder<TParentBuilder> : IKeyWordBuilder<TParentBuilder>, IKeyWords, IFluentInterface
    {
        private readonly List<string> keyWords = new List<string>();

        public KeyWordBuilder(TParentBuilder builder)
        {
        }

        public IList<string> GetKeyWords() => keyWords;
    }
}

using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    public sealed class KeyWordBuilder<TParentBuilder> : IKeyWordBuilder<TParentBuilder>, IKeyWords, IFluentInterface
    {
        private readonly List<string> keyWords = new List<string>();
        private readonly TParentBuilder builder;

        public KeyWordBuilder(TParentBuilder builder)
        {
            this.builder = builder;
        }

        public IKeyWordBuilder<TParentBuilder> AddKeyWord(string keyWord)
        {
            keyWords.Add(keyWord);
            return this;
        }

        public TParentBuilder BuildKeyWords() => builder;

        public IList<string> GetKeyWords() => keyWords;
    }
}

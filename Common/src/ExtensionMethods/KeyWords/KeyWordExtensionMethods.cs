/*
 * Scores how well an IKeyWords object's keywords match a source list by summing position-based
 * weights of the matched keywords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;

namespace Common.ExtensionMethods.KeyWords
{
    using Math = System.Math;
    public static class KeyWordExtensionMethods
    {
        public static int GetCounter(this IKeyWords keyWords, IEnumerable<string> keyWordSource)
        {
            var counter = 0;

            var toCheck = keyWordSource.ToList();
            // The first keyword weighs max(source count, 20), and each later one weighs one less.
            // With 3 source words, matches at positions 0 and 2 score 20 + 18 = 38.
            var difference = Math.Max(toCheck.Count, 20);

            foreach (var keyWord in keyWords.GetKeyWords())
            {
                if (toCheck.Any(x => x == keyWord))
                {
                    counter += difference;
                }

                difference--;
            }

            return counter;
        }
    }
}

/*
 * Removes in place every list element that equals any element of the second sequence, using
 * IEquatable<T>.Equals, and returns the same list instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods
{
    public static class EquatableExtensionMethods
    {
        public static IList<T> RemoveEquatables<T>(this IList<T> listToRemoveFrom, IEnumerable<T> toRemove) where T : IEquatable<T>
        {
            var toRemoveList = toRemove.ToList();

            for (var i = 0; i < listToRemoveFrom.Count; i++)
            {
                if (toRemoveList.Any(x => x.Equals(listToRemoveFrom[i])))
                {
                    listToRemoveFrom.RemoveAt(i);
                    // Stepping back after RemoveAt makes the element that shifted into index i get
                    // checked on the next pass.
                    i--;
                }
            }

            return listToRemoveFrom;
        }
    }
}

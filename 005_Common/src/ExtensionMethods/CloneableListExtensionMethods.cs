using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;

namespace Common.ExtensionMethods
{
    public static class CloneableListExtensionMethods
    {
        /// <summary>
        /// A new list holding a deep copy of each item, in the same order.
        /// </summary>
        public static List<T> DeepCopy<T>(this IEnumerable<T> items) where T : ICloneable<T>
        {
            return items.Select(item => item.DeepCopy()).ToList();
        }
    }
}

/*
 * Formats a sequence of elements into one text table string; contravariant in T.
 */
using System.Collections.Generic;

namespace Common.Interfaces {
    public interface ITextTableBuilder<in T> {

        #region | Interface |

        string GetStringTable(IEnumerable<T> elements);

        #endregion

    }

}

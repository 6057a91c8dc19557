using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Common.InversionOfControl {
    public interface IVisualTree {

        #region | Interface |

        /// <summary>
        /// Get Visual children
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dependencyObject"></param>
        /// <returns></returns>
        IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject;

        #endregion

    }
}

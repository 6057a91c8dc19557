using Common.DataModels;
using System.Windows.Controls;

namespace Common.Implementations {
    /// <summary>
    /// Maps a page identifier to the control shown for it.
    /// </summary>
    public interface IApplicationPageHelpers {

        /// <summary>
        /// Transform Application page to its User control
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        UserControl ToBasePage(ApplicationPage page);

    }
}

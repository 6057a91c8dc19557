using Common.DataModels;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.Base;

namespace Common.ViewModels
{
    /// <summary>
    /// The page the main window shows; the window turns it into its control through
    /// IApplicationPageHelpers.
    /// </summary>
    public sealed class ApplicationViewModel : BaseViewModel
    {
        private ApplicationPage currentPage;

        public ApplicationPage CurrentPage
        {
            get => currentPage;
            private set => Set(ref currentPage, value);
        }

        /// <summary>
        /// Runs IBeforePageChange, then shows the page. The page already shown is built anew only
        /// with refresh. Without a page (none shown yet) nothing happens.
        /// </summary>
        public void GoToPage(ApplicationPage page, bool refresh)
        {
            if (page == null || (!refresh && page == CurrentPage))
                return;

            IoC.Get<IBeforePageChange>().DoThisBeforePageChange();
            CurrentPage = page;
        }
    }
}

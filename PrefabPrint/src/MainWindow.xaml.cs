using System.ComponentModel;
using System.Windows;
using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels;
using Domain.DataModels;

namespace PrefabPrint
{
    /// <summary>
    /// The top menu above the page that the ApplicationViewModel selects. Starts on the project
    /// information page and opens the file given on the command line.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ApplicationViewModel applicationViewModel;

        public MainWindow()
        {
            InitializeComponent();
            applicationViewModel = IoC.Get<ApplicationViewModel>();
            // Pages also change from the import's worker thread, so the control is made on the
            // window's own thread.
            applicationViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ApplicationViewModel.CurrentPage))
                    Dispatcher.Invoke(ShowCurrentPage);
            };
            applicationViewModel.GoToPage(OtherApplicationPage.ProjectInformationPage, false);

            string filePath = IoC.Get<IDefaultFileLocations>().FilePath;
            if (!string.IsNullOrEmpty(filePath))
                IoC.Get<IImport>().ImportFile(filePath);
        }

        private void ShowCurrentPage()
        {
            PageHost.Content = IoC.Get<IApplicationPageHelpers>().ToBasePage(applicationViewModel.CurrentPage);
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            IoC.Get<IBeforeClose>().DoThisBeforeClose(e);
        }
    }
}

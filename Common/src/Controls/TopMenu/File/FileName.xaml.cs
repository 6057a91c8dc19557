namespace Common.Controls.TopMenu.File
{
    using System.Windows.Controls;

    using Common.InversionOfControl.Base;
    using Common.ViewModels.FileControl;

    /// <summary>
    /// Interaction logic for FileName.xaml
    /// </summary>
    public partial class FileName : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileName"/> class.
        /// </summary>
        public FileName()
        {
            this.InitializeComponent();

            // The view model comes from the IoC container rather than from XAML, so this control
            // binds to whatever instance the container hands out for FileNameViewModel.
            this.DataContext = IoC.Get<FileNameViewModel>();
        }
    }
}

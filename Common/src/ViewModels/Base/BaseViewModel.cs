using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Common.ViewModels.Base
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged, which the bindings listen to.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value of a property and raises PropertyChanged for it.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}

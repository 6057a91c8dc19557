using System;
using System.Windows.Input;

namespace PribeDex.Eyeshot_src.ViewModels.Base
{
    /// <summary>
    /// A command whose parameter is cast to <typeparamref name="T"/> and passed to the action.
    /// </summary>
    public class Command<T> : ICommand
    {
        private readonly Action<T> action;

        public Command(Action<T> action)
        {
            this.action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action((T)parameter);
    }
}

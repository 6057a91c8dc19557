using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace PribeDex.Eyeshot_src.ViewModels.Base
{
    /// <summary>
    /// One command that runs every command added to it, in the order they were added, so several
    /// view models can answer the same menu entry.
    /// </summary>
    public class MultiCommand : ICommand
    {
        private readonly List<ICommand> commands = new List<ICommand>();

        public MultiCommand(bool isChecked)
        {
            IsChecked = isChecked;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsChecked { get; protected set; }

        public void Add(ICommand command)
        {
            commands.Add(command);
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True once a command has been added.
        /// </summary>
        public bool CanExecute(object parameter) => commands.Count > 0;

        public virtual void Execute(object parameter)
        {
            foreach (var command in commands)
            {
                command.Execute(parameter);
            }
        }
    }
}

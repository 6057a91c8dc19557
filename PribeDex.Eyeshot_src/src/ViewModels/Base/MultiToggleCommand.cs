namespace PribeDex.Eyeshot_src.ViewModels.Base
{
    /// <summary>
    /// A multi command with an on/off state: each run flips the state and passes the new state to
    /// every added command.
    /// </summary>
    public class MultiToggleCommand : MultiCommand
    {
        public MultiToggleCommand(bool isChecked) : base(isChecked)
        {
        }

        public override void Execute(object parameter)
        {
            IsChecked = !IsChecked;
            base.Execute(IsChecked);
        }
    }
}

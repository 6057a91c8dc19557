/*
 * Tree node for a user-manual heading that creates its own click command. Setting UserManualEnum
 * to any value other than None, while no command is set, asks the UserManualViewModel from the IoC
 * container for a command for that section.
 */
namespace PrefabPrint.UserManual.ViewModels.Base.TreeView {
    using PrefabPrint.ViewModels.UserManual;
    using Common.Enum;
    using Common.InversionOfControl.Base;

    public class TreeViewUserManualHeaderViewModel : TreeViewSubLevelViewModel
    {
        private UserManualEnum userManualEnum;

        public override UserManualEnum UserManualEnum
        {
            get => this.userManualEnum;
            set
            {
                if (this.userManualEnum == value)
                {
                    return;
                }

                this.userManualEnum = value;
                OnPropertyChanged();
                // An existing command is kept, so changing to another section later does not
                // replace it, and setting None never creates one. Assigning Command goes through
                // its setter, which raises its own change notification.
                if (userManualEnum != UserManualEnum.None && Command == null)
                {
                    Command = IoC.Get<UserManualViewModel>().CreateUserManualCommand(userManualEnum);
                }
            }
        }

    }
}

/*
 * View model for one node of the user-manual tree view. It holds a header, tooltip, icon, command
 * and manual-section enum, plus child nodes in SubLevel so that nodes can nest to any depth. Every
 * setter compares the new value with the current one and returns early when they are equal, so
 * OnPropertyChanged fires only on a real change.
 */
namespace PrefabPrint.UserManual.ViewModels.Base.TreeView {
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using PrefabPrint.ViewModels.UserManual;
    using Common.Enum;
    using Common.Icon;
    using Common.InversionOfControl.Base;
    using Common.ViewModels.Base;

    public class TreeViewSubLevelViewModel : BaseViewModel
    {
        private UserManualEnum userManualEnum;
        private ICommand command;
        private IIconViewModel icon;
        
        private string header;
        private string toolTip;
        private ObservableCollection<TreeViewSubLevelViewModel> subLevel;


        /// <summary>
        /// Virtual so a derived node can add behaviour on change. The header subclass overrides it
        /// with its own backing field, so this field stays unused in that subclass.
        /// </summary>
        public virtual UserManualEnum UserManualEnum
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
            }
        }

        #region ViewControllerInteraction

        public ICommand Command
        {
            get => this.command;
            set
            {
                // Equals on a command or icon without its own equality compares references, so
                // only a different instance counts as a change.
                if (Equals(this.command, value))
                {
                    return;
                }

                this.command = value;
                this.OnPropertyChanged();
            }
        }

        #endregion

        #region Data
        public IIconViewModel Icon
        {
            get => this.icon;
            set
            {
                if (Equals(this.icon, value))
                {
                    return;
                }

                this.icon = value;
                this.OnPropertyChanged();
            }
        }

        public string Header
        {
            get => this.header;
            set
            {
                // The comparison is ordinal and case-sensitive, so changing only the letter case
                // counts as a change and raises a notification.
                if (string.Equals(this.header, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.header = value;
                this.OnPropertyChanged();
            }
        }

        public string ToolTip
        {
            get => this.toolTip;
            set
            {
                if (string.Equals(this.toolTip, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTip = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises this property's notification; adding or
        /// removing children raises the collection's own change events instead.
        /// </summary>
        public ObservableCollection<TreeViewSubLevelViewModel> SubLevel
        {
            get => subLevel;
            set
            {
                if (Equals(SubLevel, value))
                {
                    return;
                }

                this.subLevel = value;
                this.OnPropertyChanged();
            }
        }

        #endregion

    }
}

using System.Windows;
using System.Windows.Input;
using Common.Interfaces.Styles;

namespace Common.Styles
{
    /// <summary>
    /// Button carrying the settings-save icon flag and command that its style binds to, through
    /// ISaveSettings.
    /// </summary>
    public sealed class ButtonSaveSettings : System.Windows.Controls.Button , ISaveSettings
    {
        #region Constructor(s)

        public ButtonSaveSettings() { }

        #endregion

        #region DependencyProperty(ies)

        /// <summary>
        /// Gets or Sets the value indicating if Icon is visible
        /// </summary>
        /// <remarks>Implementing <seealso cref="ISaveSettings"/></remarks>
        public bool IsSaveSettingsIconVisible
        {
            get => (bool)GetValue(IsSaveSettingsIconVisibleProperty);
            set => SetValue(IsSaveSettingsIconVisibleProperty, value);
        }

        /// <summary>
        /// Implement ICommand for SaveSettings in style
        /// </summary>
        /// <remarks>Implementing <seealso cref="ISaveSettings"/></remarks>
        public ICommand SaveSettingsCommand
        {
            get => (ICommand)GetValue(SaveSettingsCommandProperty);
            set => SetValue(SaveSettingsCommandProperty, value);
        }
        
        /// <summary>
        /// Get\Set the value indicating if Icon is visible
        /// </summary>
        public static readonly DependencyProperty IsSaveSettingsIconVisibleProperty = DependencyProperty.Register("IsSaveSettingsIconVisible", typeof(bool), typeof(ButtonSaveSettings));

        /// <summary>
        /// Get\Set the value indecating is the implement the Icommand
        /// </summary>
        public static readonly DependencyProperty SaveSettingsCommandProperty = DependencyProperty.Register("SaveSettingsCommand", typeof(ICommand), typeof(ButtonSaveSettings));

        #endregion
    }
}

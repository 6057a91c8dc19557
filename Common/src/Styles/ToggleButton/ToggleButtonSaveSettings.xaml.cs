/*
 * Holds a user control's state as dependency properties: a boolean value, a text label, an icon, a
 * flag for showing a save-settings icon, and a save-settings command. Each CLR property only
 * forwards to GetValue and SetValue on its registered property, so bindings, styles and code all
 * read and write the same stored value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.Interfaces.Styles;

namespace Common.Styles.ToggleButton
{
	public sealed class ToggleButtonSaveSettings : UserControl, ISaveSettings
	{
		public bool Value
		{
			get => (bool)GetValue(ValueProperty);
			set => SetValue(ValueProperty, value);
		}

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		public object Icon
		{
			get => GetValue(IconProperty);
			set => SetValue(IconProperty, value);
		}

		public bool IsSaveSettingsIconVisible
		{
			get => (bool)GetValue(IsSaveSettingsIconVisibleProperty);
			set => SetValue(IsSaveSettingsIconVisibleProperty, value);
		}

		public ICommand SaveSettingsCommand
		{
			get => (ICommand)GetValue(SaveSettingsCommandProperty);
			set => SetValue(SaveSettingsCommandProperty, value);
		}

		public ToggleButtonSaveSettings()
		{
		}

		/// <summary>
		/// Registered with null metadata, so Value and IsSaveSettingsIconVisible default to false,
		/// while Text and SaveSettingsCommand default to null.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register(nameof(Value), typeof(bool), typeof(ToggleButtonSaveSettings), null);

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register(nameof(Text), typeof(string), typeof(ToggleButtonSaveSettings), null);

		/// <summary>
		/// Unlike the others, Icon binds two-way by default, so a binding on it with no explicit
		/// mode writes changes back to its source.
		/// </summary>
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register(nameof(Icon), typeof(object), typeof(ToggleButtonSaveSettings), new FrameworkPropertyMetadata(defaultValue: null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty IsSaveSettingsIconVisibleProperty =
			DependencyProperty.Register(nameof(IsSaveSettingsIconVisible), typeof(bool), typeof(ToggleButtonSaveSettings), null);

		public static readonly DependencyProperty SaveSettingsCommandProperty =
			DependencyProperty.Register(nameof(SaveSettingsCommand), typeof(ICommand), typeof(ToggleButtonSaveSettings), null);
	}
}

/*
 * Extends the MaterialDesignExtensions Autocomplete with a bindable collection of chosen items and
 * with commands to delete one of them or clear them all, each stored as a dependency property.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using MaterialDesignExtensions.Controls;

namespace Common.Styles.AutoComplete
{
	public sealed class AutocompleteItemList : Autocomplete
	{
		/// <summary>
		/// Registered with Autocomplete as the owner type; the delete and clear commands default to
		/// null.
		/// </summary>
		public static readonly DependencyProperty SelectedItemSourceProperty =
			DependencyProperty.Register(nameof(SelectedItemSource), typeof(ObservableCollection<AutoCompleteItemViewModel>), typeof(Autocomplete));

		public static readonly DependencyProperty SelectedItemSourceDeleteCommandProperty =
			DependencyProperty.Register(nameof(SelectedItemSourceDeleteCommand), typeof(ICommand), typeof(Autocomplete),
				new PropertyMetadata(null));

		public static readonly DependencyProperty ClearAllSelectionCommandProperty =
			DependencyProperty.Register(nameof(ClearAllSelectionCommand), typeof(ICommand), typeof(Autocomplete),
				new PropertyMetadata(null));

		public ObservableCollection<AutoCompleteItemViewModel> SelectedItemSource
		{
			get => (ObservableCollection<AutoCompleteItemViewModel>)GetValue(SelectedItemSourceProperty);
			set => SetValue(SelectedItemSourceProperty, value);
		}

		public ICommand SelectedItemSourceDeleteCommand
		{
			get => (ICommand)GetValue(SelectedItemSourceDeleteCommandProperty);
			set => SetValue(SelectedItemSourceDeleteCommandProperty, value);
		}

		public ICommand ClearAllSelectionCommand
		{
			get => (ICommand)GetValue(ClearAllSelectionCommandProperty);
			set => SetValue(ClearAllSelectionCommandProperty, value);
		}

		public override object SelectedItem
		{
			get => GetValue(Autocomplete.SelectedItemProperty);

			// After storing the choice, keyboard focus goes back to the base class's search text
			// box so the user can keep typing.
			set
			{
				SetValue(SelectedItemProperty, value);
				Keyboard.Focus(m_searchTextBox);
			}
		}
	}
}

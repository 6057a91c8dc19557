/*
 * Autocomplete item whose Guid is fixed per instance and whose Text notifies listeners only on an
 * ordinal change.
 */
using System;
using Common.ViewModels.Base;

namespace Common.Styles.AutoComplete
{
	public class AutoCompleteItemViewModel : BaseViewModel
	{
		public Guid Guid { get; } = Guid.NewGuid();

		private string text;

		public string Text
		{
			get => text;
			set
			{
				if (string.Equals(text, value, StringComparison.Ordinal)) return;
				text = value;
				OnPropertyChanged(nameof(Text));
			}
		}
	}
}

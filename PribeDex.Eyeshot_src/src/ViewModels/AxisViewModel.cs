/*
 * Holds an axis Guid and a name for binding; each setter stores a new value and calls
 * OnPropertyChanged with the property's name, but returns early when the value is unchanged.
 */
using System;

using Common.ViewModels.Base;

namespace PribeDex.Eyeshot_src.ViewModels {
	/// <summary>
	/// Campi relativi all'identificazione dell'asse
	/// </summary>
	public class AxisViewModel : BaseViewModel {

		#region Stored Data Fields

		private Guid guid;
		private string name;

		public Guid Guid {
			get => guid;
			set {
				if (guid == value)
					return;
				guid = value;
				OnPropertyChanged(nameof(Guid));
			}
		}

		/// <summary>
		/// Name of the entity
		/// </summary>
		public string Name {
			get => name;
			set {
				// The comparison is ordinal, so a change in letter case alone still notifies.
				if (string.Equals(name, value, StringComparison.Ordinal))
					return;
				name = value;
				OnPropertyChanged(nameof(Name));
			}
		}
		#endregion
	}
}

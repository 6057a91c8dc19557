/*
 * Adds no members; only its type sets these items apart from the base item.
 */
namespace Common.Styles.AutoComplete
{
	public sealed class AutoCompleteItemViewModelHidden : AutoCompleteItemViewModel
	{

	}
}

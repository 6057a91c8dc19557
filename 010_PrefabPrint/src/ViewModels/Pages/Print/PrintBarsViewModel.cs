using Common.ViewModels.Base;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// Data context of the print page's bar control; the control binds no members yet.
    /// </summary>
    public class PrintBarsViewModel : BaseViewModel
    {
    }
}

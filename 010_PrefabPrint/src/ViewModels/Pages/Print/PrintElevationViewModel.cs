using Common.ViewModels.Base;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// Data context of the print page's elevation control; the control binds no members yet.
    /// </summary>
    public class PrintElevationViewModel : BaseViewModel
    {
    }
}

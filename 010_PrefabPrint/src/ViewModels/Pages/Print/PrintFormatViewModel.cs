using Common.ViewModels.Base;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// Data context of the print page's print format control; the control binds no members yet.
    /// </summary>
    public class PrintFormatViewModel : BaseViewModel
    {
    }
}

using Common.ViewModels.Base;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// Data context of the print page's header control; the control binds no members yet.
    /// </summary>
    public class PrintHeaderViewModel : BaseViewModel
    {
    }
}

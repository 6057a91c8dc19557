using Common.Enum;

namespace Common.ViewModels.Dialogs.MessageLogBox
{
    /// <summary>
    /// A longer message, such as a list of findings, marked by an information icon.
    /// </summary>
    public class MessageLogBoxDialogViewModel : BaseDialogViewModel
    {
        public InformationTypeEnum Icon { get; set; }
    }
}

namespace Common.ViewModels.ComboBox
{
    /// <summary>
    /// One entry of a combo box over an enum: the text shown and the value it stands for.
    /// </summary>
    public class ComboBoxEnumViewModel
    {
        public string Name { get; set; }

        public System.Enum Enum { get; set; }
    }
}

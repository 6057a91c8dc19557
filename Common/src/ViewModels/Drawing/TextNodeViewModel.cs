using Common.Enum;

namespace Common.ViewModels.Drawing
{
    /// <summary>
    /// A text on a drawing canvas; with MoveToCenter the position is the centre of the text.
    /// </summary>
    public class TextNodeViewModel : NodeViewModel
    {
        public string Text { get; set; }

        public double FontSize { get; set; }

        public Color ForeGround { get; set; }

        public bool MoveToCenter { get; set; }
    }
}

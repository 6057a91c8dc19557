using Common.ViewModels.Base;

namespace Common.ViewModels.Drawing
{
    /// <summary>
    /// A shape placed on a drawing canvas at (XPos, YPos), turned by Rotation degrees.
    /// </summary>
    public class NodeViewModel : BaseViewModel
    {
        public double XPos { get; set; }

        public double YPos { get; set; }

        public double Rotation { get; set; }
    }
}

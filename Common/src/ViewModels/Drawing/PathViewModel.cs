using Common.Enum;

namespace Common.ViewModels.Drawing
{
    /// <summary>
    /// A filled path, given in the path markup syntax ("M 0 0 L 1 1 Z").
    /// </summary>
    public class PathViewModel : NodeViewModel
    {
        public string Geometry { get; set; }

        public Color Fill { get; set; }
    }
}

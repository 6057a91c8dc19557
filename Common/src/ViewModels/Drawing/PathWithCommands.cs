using Common.Enum;

namespace Common.ViewModels.Drawing
{
    /// <summary>
    /// A stroked path, such as the line of a dimension.
    /// </summary>
    public class PathWithCommands : PathViewModel
    {
        public double StrokeThickness { get; set; }

        public Color Stroke { get; set; }
    }
}

using FluentPDF.Action;

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// Mirrors the axis.
    /// </summary>
    public interface IMirrorAxisBuilder
    {
        /// <summary>
        /// Mirrors the x or y axis. Defines it as mirror axis. Can be used to
        /// lay the Pdf text different in-out the paper.
        /// </summary>
        /// <param name="mirror"></param>
        /// <returns></returns>
        IAxisBuilder Mirror(bool mirror);
    }
}

using FluentPDF.Common;
namespace FluentPDF.Chart.Layout
{
   
    /// <summary>
    /// Chooses the color of a peak leader line.
    /// </summary>
    public interface IPeakLeaderColor<out T> : IFluentInterface
    {
        /// <summary>
        /// If set tue, the leaderColor will use the GraphColor.
        /// If set to false, the leader will use the Color of the PeakText
        /// </summary>
        /// <param name="useGraphColor"></param>
        /// <returns></returns>
        T UseGraphColor(bool useGraphColor);
    }
}

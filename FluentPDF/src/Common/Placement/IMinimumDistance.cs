using System.Linq;

namespace FluentPDF.Common.Placement
{
    /// <summary>
    /// Distances are in millimetres; pairs with IMaximumDistance, which sets the upper bound.
    /// </summary>
    public interface IMinimumDistance<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Sets the minimum distance from the point to the cell in mm
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        TBuilder SetMinimumDistance(double distance);
    }
}

using System.Linq;

namespace FluentPDF.Common.Placement
{
    /// <summary>
    /// Distances are in millimetres, as stated below; pairs with IMinimumDistance.
    /// </summary>
    public interface IMaximumDistance<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Sets the maximum distance from the point to the cell in mm
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        TBuilder SetMaximumDistance(double distance);
    }
}

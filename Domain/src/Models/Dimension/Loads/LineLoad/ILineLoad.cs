using Domain.Interfaces;
using Common.Geometry;
using Common.Interfaces;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    /// <summary>
    /// T is Point2D or a subtype such as Point3D, so the same contract serves 2D and 3D loads.
    /// </summary>
    public interface ILineLoad<T> : IForce, IAverage where T : Point2D
    {
        #region Checks
        /// <summary>
        /// True when the start and end values are equal; the decimals overload compares them after
        /// rounding.
        /// </summary>
        bool IsForceConstant();
        bool IsForceConstant(int decimals);
        #endregion
        #region Get Values
        double GetStartValue();
        double GetEndValue();
        T GetStartPoint();
        T GetEndPoint();
        #endregion
        #region Point Parts

        /// <summary>
        /// Method to get the magnitude of a line segment (the area underneath the line, axis line included),
        /// including the sign if the force is negative (underneath axis line).
        /// </summary>
        /// <returns>The double magnitude of the force, where negative if is underneath axis line</returns>
        double GetResultant();
        /// <summary>
        /// Method to get the magnitude of a line segment (the area underneath the line, axis line included)
        /// irrespective of the sign if negative (underneath axis line).
        /// </summary>
        /// <returns>The double magnitude of the force irrespective of sign</returns>
        double GetResultantAbsolute();

        #endregion
        /// <summary>
        /// Method to get the value at a point, if that point is on the line segment.
        /// </summary>
        /// <param name="point">Point of the line segment to get the value</param>
        /// <returns>The value at the given point</returns>
        double GetLoadAtPoint(T point);
        /// <summary>
        /// Rounding to decimalTolerance places decides whether the point counts as lying on the
        /// segment.
        /// </summary>
        double GetLoadAtPoint(T point, int decimalTolerance);
        /// <summary>
        /// Unlike GetLoadAtPoint, the point does not need to be on the segment; the nearest
        /// position is used.
        /// </summary>
        double GetLoadClosestToPoint(T point);
        /// <summary>
        /// The area under the load between the two points; for example, a constant load of 2 over a
        /// length of 3 gives 6.
        /// </summary>
        double GetResultantBetweenPoints(T point1, T point2,int decimalTolerance);
        /// <summary>
        /// The centroid of the load area; for a constant load it is the midpoint of the segment.
        /// </summary>
        T GetResultantLocation();
    }
}

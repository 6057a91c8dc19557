/*
 * Generic box contract over a point type T, covering point containment, box containment,
 * intersection and merging; TBox is the concrete box type that the box queries take and that
 * merging returns.
 */
namespace Common.Geometry.Common
{
  /// <summary>
  /// Base interface for <see cref="BoundingBox2D"/>
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <typeparam name="TBox"></typeparam>
  public interface IBox<T, TBox> where T : Point2D
  {
    T MinimumPoint { get; }
    T MaximumPoint { get; }

    /// <summary>
    /// Size is given as a T point, one value per axis.
    /// </summary>
    T Size { get; }

    /// <summary>
    /// Each check comes in three forms: default tolerance, an int count of decimals, or a double
    /// tolerance.
    /// </summary>
    bool IsPointInside(T point);
    bool IsPointInside(T point, int decimalTolerance);
    bool IsPointInside(T point, double tolerance);
    bool IsPointInsideNotOnEdge(T point);
    bool IsPointInsideNotOnEdge(T point, int decimalTolerance);
    bool IsPointInsideNotOnEdge(T point, double tolerance);
    bool IsBoxInside(TBox otherBoundingBox);
    bool IsBoxInside(TBox otherBoundingBox, int decimalTolerance);
    bool IsBoxInside(TBox otherBoundingBox, double tolerance);
    bool IsIntersecting(TBox otherBoundingBox2D);
    bool IsIntersecting(TBox otherBoundingBox2D, int decimalTolerance);
    bool IsIntersecting(TBox otherBoundingBox2D, double tolerance);
    /// <summary>
    /// Merging one or many boxes yields a TBox.
    /// </summary>
    TBox Add(TBox box);
    TBox AddRange(System.Collections.Generic.IEnumerable<TBox> boxes);
  }
}

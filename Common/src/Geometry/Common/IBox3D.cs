namespace Common.Geometry.Common
{
  /// <summary>
  /// Shared interface for <see cref="BoundingBox3D"/>
  /// </summary>
  public interface IBox3D
  {
    /// <summary>
    /// Gets the bounding box of the geometry.
    /// </summary>
    BoundingBox3D GetBoundingBox3D();

    #region IsIntersecting

    /// <summary>
    /// Checks if the geometry is intersecting with a given BoundingBox3D. This method is used when the bounding boxes are on the same plane.
    /// Notice there is a default tolerance of 6 on the input and geometry object.
    /// </summary>
    bool IsIntersecting(BoundingBox3D box);

    /// <summary>
    /// Checks if bounding box is intersecting with a given BoundingBox3D. This method is used when the bounding boxes are on the same plane.
    /// </summary>
    /// <param name="box">BoundingBox3D that geometry is Inside.</param>
    /// <param name="decimalTolerance"> The decimal tolerance of both bounding boxes. Default decimalTolerance is 6</param>
    bool IsIntersecting(BoundingBox3D box, int decimalTolerance);

    #endregion

    #region Inside box

    /// <summary>
    /// Checks if an interior is inside the geometry. Notice there is a default tolerance of 6 on both the input and geometry object.
    /// </summary>
    /// <param name="box">The box, where the geometry is inside of.</param>
    bool IsInsideBox(BoundingBox3D box);

    /// <summary>
    /// Checks if an interior is inside the geometry.
    /// </summary>
    /// <param name="box">The box that interior is inside of.</param>
    /// <param name="decimalTolerance">The decimal accuracy of both input and geometry.</param>
    /// <returns></returns>
    bool IsInsideBox(BoundingBox3D box, int decimalTolerance);

    #endregion
  }
}

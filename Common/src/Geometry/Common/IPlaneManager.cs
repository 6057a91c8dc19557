/*
 * Operations over several planes at once: removing duplicates, filtering horizontal or vertical
 * planes, and keeping quaternions with unique parallel forward vectors.
 */
using System.Collections.Generic;

namespace Common.Geometry.Common
{
  /// <summary>
  /// Plane manager. Methods that uses two or more planes.
  /// </summary>
  public interface IPlaneManager
  {
    IEnumerable<Quaternion> GetQuaternionsWithUniqueParallelForwardVector(IEnumerable<Quaternion> planes);
    IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes);
    /// <summary>
    /// Overload taking an int count of decimals for the uniqueness comparison.
    /// </summary>
    IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes, int decimalTolerance);
    IEnumerable<Plane> GetHorizontalPlanes(IEnumerable<Plane> planes);
    IEnumerable<Plane> GetVerticalPlanes(IEnumerable<Plane> planes);
    
  }
}

/*
 * Contract for a 2D curve given in Vector2 terms: endpoints, midpoint, direction, length and
 * closure. It can also split into individual curves, list points, and reverse itself, since
 * Reverse returns nothing.
 */
using PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums;
using PribeDex.Eyeshot_src.LinearMath;
using System.Collections.Generic;

namespace PribeDex.Eyeshot_src.Geometry.Dimension2D
{
    public interface ICurve2D
    {
        CurveType CurveType { get; }
        Vector2 Direction { get; }
        Vector2 End { get; }
        bool IsClosed { get; }
        double Length { get; }
        Vector2 MidPoint { get; }
        Vector2 Start { get; }
        List<ICurve2D> GetIndividualCurves();
        List<Vector2> GetPoints();
        void Reverse();
    }
}

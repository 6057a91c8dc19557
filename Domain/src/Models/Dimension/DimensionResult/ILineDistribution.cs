/*
 * A linear load segment with positions x1 to x2 and values y1 to y2, since GetLoadAt takes a
 * position x. Resultants, resultant moments and their between-points forms are computed per
 * segment, which lets IForceDistribution sum them.
 */
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;

namespace Domain.Models.Dimension.DimensionResult;

public interface ILineDistribution : IMinMax<double>, IAverage, ILineSegment2DExtension, ILine2DExtensions, IDirection<Point2D>
{
    double x1 { get; set; }
    double x2 { get; set; }
    double y1 { get; set; }
    double y2 { get; set; }

    double GetCenterX();
    double GetMinimumValue();
    double GetMaximumValue();
    double GetMaximumAbsoluteValue();
    double GetLength();
    double GetResultant();
    double GetResultantMoment();
    double GetLoadAt(double x);
    LineSegment2D GetLineSegment2D();
    double GetResultantBetweenPoints(double point1, double point2);
    double GetResultantMomentBetweenPoints(double point1, double point2);
    double GetResultantLocation();
    /// <summary>
    /// When the caller omits decimalTolerance, the comparison uses 4 decimals.
    /// </summary>
    bool IsAllLoadValuesEqual(ILineDistribution other, int decimalTolerance = 4);
}

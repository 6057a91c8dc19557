/*
 * Generic 2D location that is also a vector, a segment, a direction and a center. It is self-typed
 * through T, so Add, Subtract and Clone return the concrete type. It can test whether X or Y stays
 * constant, and can check and fix its point order.
 */
using System;
using Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Domain.Rotation2D.Loads.Line
{
    public interface ILocation<T, TDimension> : IVector<TDimension>, IEquatable<T>,
        ILineSegment2DExtension,
        ILine2DExtensions,
        IDirection<Point2D>,
        ICenter<Point2D>,
        ICloneable<T>
        where T : ILocation<T, TDimension>
        where TDimension : Point2D
    {
        T Add(Point2D point);
        T Subtract(Point2D point);
        bool IsXPointConstant();
        bool IsYPointConstant();
        bool IsPointOrderWrong();
        void FixPointOrder();
    }
}

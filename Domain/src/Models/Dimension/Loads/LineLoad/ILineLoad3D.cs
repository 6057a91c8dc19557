/*
 * A 3D line load that runs from Start to End and has the values StartValue and EndValue. It
 * combines the generic load base, with itself as T, and the line load contract over Point3D.
 * Besides the load data, it can cut out or remove parts of the load, map its points into 2D
 * through a quaternion, and split the force on a plane into normal and shear parts for a given
 * forward vector.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Interfaces;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using Common.Interfaces.Forces;
using Common.Geometry.Common;
using Common.FileManagement;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    public interface ILineLoad3D : ILoad<ILineLoad3D>, ILineLoad<Point3D>, ILineSegment3DExtension,
        ILine3DExtensions, IDirection3D, IMinMax<double>, ICloneable<ILineLoad3D>
    {
        #region Properties
        double StartValue { get; set; }
        double EndValue { get; set; }
        Point3D Start { get; set; }
        Point3D End { get; set; }
        #endregion
        #region Methods
        
        double AreaMomentAroundCenter();
        /// <summary>
        /// Each operation has two overloads: one takes the span as two points and the other as a
        /// LineSegment3D.
        /// </summary>
        ILineLoad3D SelectPart(Point3D point1, Point3D point2);
        ILineLoad3D SelectPart(LineSegment3D lineSegment3D);
        /// <summary>
        /// Removal returns a sequence of line loads, and one of its overloads also takes a decimal
        /// tolerance.
        /// </summary>
        IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D);
        IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D, int decimalTolerance);
        #region Transformations
        List<Point2D> TransformPointsTo2D(Quaternion quaternion);
        #endregion

        #region 2D
        /// <summary>
        /// Each plane has a pair of methods: one returns a List of force values and the other a
        /// single resultant for the same forward vector.
        /// </summary>
        List<double> Force2DOnPlaneNormalToLine(Point3D forwardVector3D);
        double Resultant2DOnPlaneNormalToLine(Point3D forwardVector3D);
        List<double> Force2DOnPlaneShear(Point3D forwardVector3D);
        double Resultant2DOnPlaneShear(Point3D forwardVector3D);

        #endregion

        /// <summary>
        /// Takes the whole element and returns the load's projection as a 2D segment.
        /// </summary>
        LineSegment2D ProjectionLineLoadToElementLineSegment2D(IElement element);
        Point3D GetLocationWhereValue0();
        #endregion
    }
}

using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Loads.Line;

namespace Domain.Services.Element
{
    /// <summary>
    /// An element together with its mark. TMark is covariant, so an element with a more specific
    /// mark can be used as a base-mark definition.
    /// </summary>
    public interface IElementDefinition<out TMark> : IPlaneExtension, IBox3DExtension, IObjectRotation<IElementDefinition<TMark>>, ICloneable<IElementDefinition<TMark>>
        where TMark : IElementMark
    {
        IElement Element { get; set; }
        TMark Mark { get; }

        IStorey GetStorey();
        IMaterial GetMaterial();

        bool IsOnPlane(global::Common.Geometry.Plane plane);
        /// <summary>
        /// The tolerance can be given as a number of decimals or as a distance.
        /// </summary>
        bool IsOnPlane(global::Common.Geometry.Plane plane, int decimalTolerance);
        bool IsOnPlane(global::Common.Geometry.Plane plane, double tolerance);
        bool HasSection();
        bool HasMaterial();
        bool HasThickness();
        double GetWeight();

        /// <summary>
        /// Cast the Mark to <paramref name="T"/>, and return it.
        /// If the Mark is not of type <paramref name="T"/>, an TypeAccessException is thrown.
        /// </summary>
        /// <typeparam name="T">Wanted type</typeparam>
        /// <returns>The ElementDefinition.Mark</returns>
        T CastMark<T>() where T : IElementMark;

        /// <summary>
        /// Cast the Mark to <paramref name="T"/>, and return the ElementDefinition with Type <code>IElementDefinition<T></code>
        /// </summary>
        /// <typeparam name="T">Wanted type</typeparam>
        /// <returns>The ElementDefinition of type <code>IElementDefinition<T></code></returns>
        IElementDefinition<T> CastElementDefinition<T>() where T : IElementMark;

        /// <summary>
        /// The 2D points are in the element's local plane.
        /// </summary>
        Point2D GetMinimumPoint2D();
        /// <summary>
        /// Transforming with the quaternion gives the 2D box in that plane.
        /// </summary>
        BoundingBox2D GetBoundingBox2D(Quaternion quaternion);
        /// <summary>
        /// Maps a global 3D point into the element's 2D plane.
        /// </summary>
        Point2D Get2DLocation(Point3D point);

        /// <summary>
        /// Transforms a <see cref="LineSegment2D"/>
        /// from the
        /// LocalPlaneCoordinateSystem
        /// to the
        /// GlobalCoordinateSystem
        /// Where 
        /// <paramref name="lineSegment"/>.<see cref="Location2D.Start"/> corresponds to <see cref="Common.Geometry.Common.IPosition{Point3D}.Position"/> and
        /// <paramref name="lineSegment"/>.<see cref="Location2D.End"/> corresponds to <see cref="Common.Geometry.Common.IPosition{Point3D}.Position"/> + <see cref="Rotation"/>
        /// </summary>
        /// <param name="lineSegment">In LocalPlaneCoordinateSystem, but <see cref="ILocation{T, TDimension}.Start"/> and <see cref="ILocation{T, TDimension}.End"/> are in m, not mm </param>
        /// <returns>In the GlobalCoordinateSystem where <see cref="ILocation{T, TDimension}.Start"/> and <see cref="ILocation{T, TDimension}.End"/> are in m, not mm </returns>
        LineSegment3D TransformLocalToGlobal(LineSegment2D lineSegment);

        /// <summary>
        /// The point version of the local-to-global transform, in the same metres.
        /// </summary>
        Point3D TransformLocalToGlobal(Point2D point2D);

        /// <summary>
        /// Transforms a <see cref="LineSegment2D"/>
        /// from the
        /// GlobalCoordinateSystem
        /// to the
        /// LocalPlaneCoordinateSystem
        /// Where 
        /// <paramref name="lineSegment"/>.<see cref="Location2D.Start"/> corresponds to LocalPlaneCoordinateSystem(<see cref="Common.Geometry.Common.IPosition{Point3D}.Position"/>.<see cref="ILocation{T, TDimension}.Start"/>) and
        /// <paramref name="lineSegment"/>.<see cref="Location2D.End"/> corresponds to LocalPlaneCoordinateSystem(<see cref="Common.Geometry.Common.IPosition{Point3D}.Position"/>.<see cref="ILocation{T, TDimension}.End"/> + <see cref="Rotation"/>) = 
        /// LocalPlaneCoordinateSystem(<see cref="Common.Geometry.Common.IPosition{Point3D}.Position"/>.<see cref="ILocation{T, TDimension}.End"/>), as the following applies: 
        /// <see cref="Rotation"/>.Y == 0 or  <see cref="Rotation"/>.X == 0  <seealso cref="ILine3DExtensions.IsLocalY"/>
        /// <seealso cref="ILine3DExtensions.IsLocalX"/>,
        /// where <see cref="Rotation"/> is a <see cref="Point3D"/>
        /// </summary>
        /// <param name="lineSegment">In GlobalCoordinateSystem, where <see cref="ILocation{T, TDimension}.Start"/> and <see cref="ILocation{T, TDimension}.End"/> is in m, not mm </param>
        /// <returns>In the LocalPlaneCoordinateSystem where <see cref="ILocation{T, TDimension}.Start"/> and <see cref="ILocation{T, TDimension}.End"/> are in m, not mm</returns>
        LineSegment2D TransformGlobalToLocal(LineSegment3D lineSegment);

        /// <summary>
        /// Transforms a <see cref="Point3D"/>
        /// from the
        /// GlobalCoordinateSystem
        /// to the
        /// LocalCoordinateSystem
        /// </summary>
        /// <param name="point2D">In GlobalCoordinateSystem, where <see cref="IElementDefinition{TMark}.Position"/>.<see cref="ILocation{T, TDimension}.Start"/> and <see cref="IElementDefinition{TMark}.Position"/>.<see cref="ILocation{T, TDimension}.End"/> is in m, not mm </param>
        /// <returns>In the LocalCoordinateSystem where <see cref="IElementDefinition{TMark}.Position"/>.<see cref="ILocation{T, TDimension}.Start"/> and <see cref="IElementDefinition{TMark}.Position"/>.<see cref="ILocation{T, TDimension}.End"/> are in m, not mm</returns>
        Point2D TransformGlobalToLocal(Point3D point2D);

        /// <summary>
        /// "On" the element and "inside" the element are separate checks.
        /// </summary>
        bool IsPointOnElement(Point3D point);
        bool IsPointInsideElement(Point3D point);
        bool IsIntersectingElement(Line3D line);
        bool IsIntersectingElement(Line3D line, double tolerance);
        bool IsIntersectingElement(LineSegment3D lineSegment);
        bool IsIntersectingElement(LineSegment3D lineSegment, double tolerance);
        /// <summary>
        /// The tolerance decides whether a near-miss still counts as an intersection.
        /// </summary>
        Point3D GetIntersectingPoint(Line3D line, double tolerance);
        Point3D GetIntersectingPoint(LineSegment3D lineSegment, double tolerance);
        /// <summary>
        /// Checks intersection within the element's plane rather than crossing it.
        /// </summary>
        bool IsLineIntersectingInPlane(LineSegment3D lineSegment);

        /// <summary>
        /// Get a point, at a given placement as a percent (Between 0.0 and 1.0) in 3D.
        /// </summary>
        /// <param name="placement">between 0.0 and 1.0</param>
        /// <returns>The corresponding point at the given placement</returns>
        Point3D Get3DPointAtPlacement(double placement);
    }
}

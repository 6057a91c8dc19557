/*
 * Builder reached after a Plane is set as the first object. Each SetSecondObject overload creates
 * the intersection class for the plane and the second object, and every overload passes the stored
 * plane as the first argument.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder;
using Domain.Services.FluentIntersectionBuilder.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;
using PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.Builders
{
    public class PlaneIntersectionBuilder : IPlaneIntersectionBuilder
    {
        private readonly Plane plane;

        public PlaneIntersectionBuilder(Plane plane)
        {
            this.plane = plane;
        }

        /// <inheritdoc />
        public IPlaneLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new PlaneLineSegment3DFluentIntersection(plane, @object);
        }

        /// <inheritdoc />
        public IPlaneLine3DFluentIntersection SetSecondObject(Line3D @object)
        {
            return new PlaneLine3DFluentIntersection(plane, @object);
        }

        /// <inheritdoc />
        public IPlanePlaneFluentIntersection SetSecondObject(Plane @object)
        {
            // Both planes go to PlanePlaneFluentIntersection, with the stored plane first and the
            // argument second.
            return new PlanePlaneFluentIntersection(plane, @object);
        }

        /// <inheritdoc />
        public IPlaneLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
        {
            // The bar case returns the plane-segment interface with the same class and argument
            // order BarIntersectionBuilder uses for a plane, so plane-bar and bar-plane chains
            // build the same kind of object.
            return new BarPlaneFluentIntersection(plane, @object);
        }
    }
}

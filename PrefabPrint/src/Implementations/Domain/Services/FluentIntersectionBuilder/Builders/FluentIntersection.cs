/*
 * Entry point of the fluent intersection chain: each SetFirstObject overload wraps the given
 * geometry in the builder for its type, whose SetSecondObject overloads then choose the
 * intersection for the pair. It holds no state, so one instance can start any number of chains.
 */
using Common.Geometry;
using Domain.Services.FluentIntersectionBuilder.Builders;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.Builders
{
    public class FluentIntersection : IFluentIntersection
    {

        /// <inheritdoc />
        public ILine3DIntersectionBuilder SetFirstObject(Line3D @object)
        {
            return new Line3DIntersectionBuilder(@object);
        }

        /// <inheritdoc />
        public ILineSegment3DIntersectionBuilder SetFirstObject(LineSegment3D @object)
        {
            return new LineSegment3DIntersectionBuilder(@object);
        }

        /// <inheritdoc />
        public IPlaneIntersectionBuilder SetFirstObject(Plane @object)
        {
            return new PlaneIntersectionBuilder(@object);
        }
    }
}

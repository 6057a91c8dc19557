/*
 * Second step of the fluent intersection chain when the first object is a bar. Each
 * SetSecondObject overload picks the intersection class for the pair and hands it the stored bar,
 * which is the builder's only state.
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
    public class BarIntersectionBuilder : IBarIntersectionBuilder
    {
        private readonly IElementDefinition<IBarLocationMark> bar;

        public BarIntersectionBuilder(IElementDefinition<IBarLocationMark> bar)
        {
            this.bar = bar;
        }

        /// <summary>
        /// For line, segment and plane, the other object is passed first and the bar second; only
        /// the bar-bar overload passes the stored bar first.
        /// </summary>
        public ILine3DLineSegment3DFluentIntersection SetSecondObject(Line3D @object)
        {
            return new BarLine3DFluentIntersection(@object, bar);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new BarLineSegment3DFluentIntersection(@object, bar);
        }

        /// <summary>
        /// Plane-bar pairs return the plane-segment interface and use the same class and argument
        /// order as the bar overload of PlaneIntersectionBuilder.
        /// </summary>
        public IPlaneLineSegment3DFluentIntersection SetSecondObject(Plane @object)
        {
            return new BarPlaneFluentIntersection(@object, bar);
        }

        public ILineSegment3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarLocationMark> @object)
        {
            return new BarBarFluentIntersection(bar, @object);
        }
    }
}

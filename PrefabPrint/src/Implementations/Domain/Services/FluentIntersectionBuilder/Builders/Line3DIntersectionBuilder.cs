/*
 * Builder reached after a Line3D is set as the first object. It keeps that line, and each overload
 * creates the intersection class for the line and the second object.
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
    public class Line3DIntersectionBuilder : ILine3DIntersectionBuilder
    {
        private readonly Line3D line3D;

        public Line3DIntersectionBuilder(Line3D line3D)
        {
            this.line3D = line3D;
        }

        public ILine3DLine3DFluentIntersection SetSecondObject(Line3D @object)
        {
            return new Line3DLine3DFluentIntersection(line3D, @object);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new Line3DLineSegment3DFluentIntersection(line3D, @object);
        }

        /// <summary>
        /// The plane goes first, matching PlaneIntersectionBuilder, so a line-plane pair builds the
        /// same kind of object whichever of the two was set first.
        /// </summary>
        public IPlaneLine3DFluentIntersection SetSecondObject(Plane @object)
        {
            return new PlaneLine3DFluentIntersection(@object, line3D);
        }

        /// <summary>
        /// A bar pairs with the line through BarLine3DFluentIntersection, the class
        /// BarIntersectionBuilder also uses for a Line3D, with the line passed first and the bar
        /// second.
        /// </summary>
        public ILine3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
        {
            return new BarLine3DFluentIntersection(line3D, @object);
        }
    }
}

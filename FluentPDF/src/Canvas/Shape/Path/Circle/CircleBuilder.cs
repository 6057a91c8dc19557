/*
 * Collects a circle's center and radius, in that order, and appends one CircleCommand to the path
 * list shared with the path builder. Center converts the coordinates with
 * Conversion.PointToMillimeter and then adds the offset stored by TranslateNewObjectsBy, so that
 * offset must be set before Center is called.
 */
using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Circle
{
    internal class CircleBuilder : ICircleBuilder, ICenterBuilder<IRadiusBuilder<IPathBuilder>>, IRadiusBuilder<IPathBuilder>, ICanvasOffsetObjects<CircleBuilder>
    {
        private PdfPoint center;
        private double radius;
        private readonly IPathBuilder pathBuilder;
        private readonly List<IPathCommand> paths;
        private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);

        internal CircleBuilder(IPathBuilder pathBuilder, List<IPathCommand> paths)
        {
            this.pathBuilder = pathBuilder;
            this.paths = paths;
        }

        public CircleBuilder TranslateNewObjectsBy(double x, double y)
        {
            // Sets the offset from the original origo
            offsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public CircleBuilder TranslateNewObjectsBy(PdfPoint point)
        {
            offsetFromOriginalOrigo = point;
            return this;
        }

        public IRadiusBuilder<IPathBuilder> Center(double x, double y)
        {
            center = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter);
            center.Add(offsetFromOriginalOrigo);

            return this;
        }

        public IPathBuilder Radius(double inputRadius)
        {
            // The radius uses the same conversion as the center. Adding the command here ends the
            // chain and returns the path builder.
            radius = inputRadius * Conversion.PointToMillimeter;

            paths.Add(new CircleCommand(center.GetX(), center.GetY(), radius));

            return pathBuilder;
        }
    }
}

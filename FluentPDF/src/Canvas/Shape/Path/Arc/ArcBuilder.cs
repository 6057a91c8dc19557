/*
 * Collects an arc's parameters through a fixed chain of calls and appends one ArcCommand to the
 * path list it shares with its path builder. The interfaces it implements force the order Center,
 * Radius, StartAngle, EndAngle, and only EndAngle adds the command and hands control back to the
 * path builder. TranslateNewObjectsBy stores an offset that Center reads when it runs, so the
 * offset has to be set before Center to have any effect.
 */
using System.Collections.Generic;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    internal class ArcBuilder : IArcBuilder, ICenterBuilder<IRadiusBuilder<IStartAngle>>, IRadiusBuilder<IStartAngle>, IStartAngle, IEndAngle, ICanvasOffsetObjects<ArcBuilder>
    {
        private PdfPoint center;
        private double radius;
        private double startAngle;
        private double endAngle;
        private readonly IPathBuilder pathBuilder;
        /// <summary>
        /// Same list the owning path builder holds, so commands appended here become part of that
        /// path.
        /// </summary>
        private readonly List<IPathCommand> paths;
        private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);

        internal ArcBuilder(IPathBuilder pathBuilder, List<IPathCommand> paths)
        {
            this.pathBuilder = pathBuilder;
            this.paths = paths;
        }

        public ArcBuilder TranslateNewObjectsBy(double x, double y)
        {
            // Sets the offset from the original origo
            offsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ArcBuilder TranslateNewObjectsBy(PdfPoint point)
        {
            offsetFromOriginalOrigo = point;
            return this;
        }

        public IRadiusBuilder<IStartAngle> Center(double x, double y)
        {
            // The coordinates are converted with Conversion.PointToMillimeter before the offset is
            // applied, so the offset itself is not converted.
            center = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter);
            center.Translate(offsetFromOriginalOrigo);

            return this;
        }

        public IStartAngle Radius(double inputRadius)
        {
            radius = inputRadius * Conversion.PointToMillimeter;

            return this;
        }

        public IEndAngle StartAngle(double angle)
        {
            startAngle = angle;

            return this;
        }

        public IPathBuilder EndAngle(double angle)
        {
            // The angles are stored as given, with no unit conversion, unlike the center and the
            // radius.
            endAngle = angle;

            paths.Add(new ArcCommand(center.GetX(), center.GetY(), radius, startAngle, endAngle));

            return pathBuilder;
        }
    }
}

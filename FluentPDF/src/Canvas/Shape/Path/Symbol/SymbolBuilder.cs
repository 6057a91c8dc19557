/*
 * Lets the caller pick one of eight symbol shapes, then a center and a size, and appends the
 * matching command to the path list shared with the path builder. The shape methods only record
 * the choice in pointStyle and return this builder as the center step. Center stores the converted
 * and offset point. Size builds the command and returns control to the path builder. Because one
 * instance runs the whole chain, calling a shape method again simply overwrites the earlier
 * choice.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    public class SymbolBuilder : ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>>, ICenterBuilder<ISizeBuilder<IPathBuilder>>, ISizeBuilder<IPathBuilder>, ICanvasOffsetObjects<SymbolBuilder>
    {
        private PdfPoint center;
        private double size;
        private readonly IPathBuilder pathBuilder;
        private readonly List<IPathCommand> paths;
        /// <summary>
        /// Set by the shape methods and read only in Size to choose which command to create.
        /// </summary>
        private Enum.PointStyle pointStyle;
        private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);

        internal SymbolBuilder(IPathBuilder pathBuilder, List<IPathCommand> paths)
        {
            this.pathBuilder = pathBuilder;
            this.paths = paths;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Circle()
        {
            pointStyle = Enum.PointStyle.Circle;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Diamond()
        {
            pointStyle = Enum.PointStyle.Diamond;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Plus()
        {
            pointStyle = Enum.PointStyle.Plus;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Square()
        {
            pointStyle = Enum.PointStyle.Square;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Star()
        {
            pointStyle = Enum.PointStyle.Star;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Triangle()
        {
            pointStyle = Enum.PointStyle.Triangle;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> TriangleDown()
        {
            pointStyle = Enum.PointStyle.TriangleDown;

            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Cross()
        {
            pointStyle = Enum.PointStyle.Cross;

            return this;
        }

        public SymbolBuilder TranslateNewObjectsBy(double x, double y)
        {
            // Sets the offset from the original origo
            offsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public SymbolBuilder TranslateNewObjectsBy(PdfPoint point)
        {
            offsetFromOriginalOrigo = point;
            return this;
        }

        public ISizeBuilder<IPathBuilder> Center(double x, double y)
        {
            // The center is converted with Conversion.PointToMillimeter and then the offset from
            // TranslateNewObjectsBy is added. That offset must therefore be set before this call,
            // and it is itself not converted.
            center = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter);
            center.Add(offsetFromOriginalOrigo);

            return this;
        }

        public IPathBuilder Size(double symbolSize)
        {
            // The size is kept as given, without the conversion applied to the center.
            size = symbolSize;

            // If pointStyle matches none of the cases, nothing is added and the path builder is
            // still returned.
            switch (pointStyle)
            {
                case Enum.PointStyle.Circle:
                    // A circle takes a radius, so half the size is passed. The circle's diameter
                    // then equals the size, matching the size/2 extent the other symbol commands
                    // use.
                    paths.Add(new CircleCommand(center.GetX(), center.GetY(), size / 2));
                    break;
                case Enum.PointStyle.Diamond:
                    paths.Add(new DiamondCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.Plus:
                    paths.Add(new PlusCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.Square:
                    paths.Add(new SquareCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.Star:
                    paths.Add(new StarCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.Triangle:
                    paths.Add(new TriangleCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.TriangleDown:
                    paths.Add(new TriangleDownCommand(center.GetX(), center.GetY(), size));
                    break;
                case Enum.PointStyle.Cross:
                    paths.Add(new CrossCommand(center.GetX(), center.GetY(), size));
                    break;
            }

            return pathBuilder;
        }
    }
}

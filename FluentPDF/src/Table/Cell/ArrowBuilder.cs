/*
 * Collects the settings for one arrow (head point, line start rectangle and color) through chained
 * calls, then hands back the owning builder from Build. The stored values are read back only
 * through the internal getters, so a reader sees the last value set, or the field's default if
 * that setter was never called.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Table.Cell
{
    internal class ArrowBuilder<TBuilder> : IArrowBuilder<TBuilder>
    {
        private readonly TBuilder builder;
        private PdfPoint arrowHeadPoint;
        private LocationRectangle arrowStartLocation;
        private Color arrowColor;

        internal ArrowBuilder(TBuilder builder)
        {
            this.builder = builder;
        }

        public IArrowBuilder<TBuilder> ArrowTo(double x, double y)
        {
            arrowHeadPoint = new PdfPoint(x, y);
            return this;
        }

        public IArrowBuilder<TBuilder> ArrowLineStartLocation(LocationRectangle location)
        {
            arrowStartLocation = location;
            return this;
        }

        public IArrowBuilder<TBuilder> Color(Color color)
        {
            arrowColor = color;
            return this;
        }

        /// <summary>
        /// Build stores and checks nothing; it returns the builder given to the constructor so the
        /// chain continues on it.
        /// </summary>
        public TBuilder Build()
        {
            return builder;
        }

        internal PdfPoint GetArrowHeadLocation()
        {
            return arrowHeadPoint;
        }

        internal LocationRectangle GetArrowLineStartLocation()
        {
            return arrowStartLocation;
        }

        internal Color GetArrowColor()
        {
            return arrowColor;
        }
    }
}

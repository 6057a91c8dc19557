/*
 * Builds an arrow from the current end of the path to a target point and appends an ArrowToCommand
 * to the shared path list. The constructor takes the start as the end point of the last command
 * already in the list, or the origin when the list is empty. It also converts the target with
 * Conversion.PointToMillimeter. Calling DefaultArrowSize or SetArrowSize then adds the command and
 * returns the path builder.
 */
using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    internal class ArrowBuilder : IArrowBuilder, IArrowSizeBuilder<IPathBuilder>, ICanvasOffsetObjects<ArrowBuilder>
    {
        private readonly double x;
        private readonly double y;
        private readonly PathBuilder pathBuilder;
        private readonly List<IPathCommand> paths;
        private readonly PdfPoint startPoint;
        private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);


        public ArrowBuilder(PathBuilder pathBuilder, List<IPathCommand> paths, double x, double y)
        {
            this.pathBuilder = pathBuilder;
            this.paths = paths;
            this.x = x;
            this.y = y;
            startPoint = new PdfPoint(0, 0);
            // This reads the previous command's GetEndPoint, which for the symbol commands is
            // their center. A null last entry leaves startPoint null.
            if (paths.Count > 0) startPoint = paths[paths.Count - 1]?.GetEndPoint();

            this.y *= Conversion.PointToMillimeter;
            this.x *= Conversion.PointToMillimeter;

            this.x += offsetFromOriginalOrigo.GetX();
            this.y += offsetFromOriginalOrigo.GetY();
        }

        public IPathBuilder DefaultArrowSize()
        {
            // The default passes a fixed size of 6.26 where SetArrowSize passes the caller's
            // value; otherwise the two calls build the same command.
            paths.Add(new ArrowToCommand(pathBuilder, x + offsetFromOriginalOrigo.GetX(), y + offsetFromOriginalOrigo.GetY(), startPoint, 6.26));

            return pathBuilder;
        }

        public IPathBuilder SetArrowSize(double size)
        {
            paths.Add(new ArrowToCommand(pathBuilder, x + offsetFromOriginalOrigo.GetX(), y + offsetFromOriginalOrigo.GetY(), startPoint, size));

            return pathBuilder;
        }

        public ArrowBuilder TranslateNewObjectsBy(double x, double y)
        {
            offsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ArrowBuilder TranslateNewObjectsBy(PdfPoint point)
        {
            offsetFromOriginalOrigo = point;
            return this;
        }
    }
}

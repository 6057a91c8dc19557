using System;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Object
{
    /// <summary>
    /// Static helpers that turn element geometry into filled PDF paths. Every coordinate is
    /// multiplied by 10 before drawing, so the canvas units are ten times the model units.
    /// </summary>
    public static class PdfCanvasGeometry
    {
        /// <summary>
        /// Creates the geometry drawing and adds the mouse over tool tip with information about the element.
        /// </summary>
        /// <param name="canvas">The canvas to draw the geometry</param>
        /// <param name="element">The element to draw the geometry</param>
        /// <param name="color">The color of the geometry</param>
        /// <param name="layerName">The layer name to be drawn in. Not mandatory</param>
        /// <param name="toolTip">The tool tip to be shown when hovering over the geometry.</param>
        /// <returns>Returns the canvas where the geometry has been drawn</returns>
        public static ICanvasBuilderFacade DrawPlaneElements(ICanvasBuilderFacade canvas,
            IElementDefinition<ICoverMark> element, Color color, string layerName = null, string toolTip = null)
        {
            var placement2D = element.Element.GetPlacement2D();
            // The mark geometry is deep-copied before it is moved to the element's placement, so
            // the shared mark stays where it was. Geometry then scales this copy in place.
            var geometry = element.Mark.Geometry.DeepCopy().Add(placement2D);
            var path = canvas.AddShape();

            // The tooltip is attached to the path before Geometry builds it, because it is not
            // added once Build has run.
            if (toolTip != null)
                path.Action.ToolTip(toolTip);

            return Geometry(path, geometry, color, layerName);
        }

        /// <summary>
        /// Created the geometry of an element
        /// </summary>
        /// <param name="path">The path to draw the geometry on.</param>
        /// <param name="geometry">The geometry to be drawn.</param>
        /// <param name="fillColor">The fill color of the geometry.</param>
        /// <param name="layerName">The layer name to draw in. Not mandatory.</param>
        /// <returns>Returns the canvas where the geometry has been drawn.</returns>
        public static ICanvasBuilderFacade Geometry(IPathBuilder path, IGeometry geometry, Color fillColor,
            string layerName = null)
        {
            // Scale changes the passed geometry, so callers must pass a copy they do not reuse.
            // For example, a 0.3 by 0.5 section becomes 3 by 5 on the canvas.
            geometry.Scale(10);

            CreateContour(path, geometry.OuterGeometry);

            // Holes are added to the same path as the outer contour. The even-odd fill below then
            // leaves them empty, whatever their winding.
            foreach (var hole in geometry.Holes)
            {
                CreateContour(path, hole, true);
            }

            // Because of EvenOdd, a region covered twice is left unfilled. Overlapping holes would
            // therefore show as filled again.
            return path.Set()
                .Fill(fillColor)
                .Stroke(Color.Black)
                .LineWidth(0.1)
                .EvenOdd()
                .AddToLayer(layerName)
                .Build();
        }

        /// <summary>
        /// Takes the contour of the geometry and creates the drawing of it with the path builder.
        /// </summary>
        /// <param name="pathBuilder">The path bulder to draw on.</param>
        /// <param name="contour">The contour to be drawn.</param>
        /// <param name="isHole">Tells if the drawn contour is a hole. False by default.</param>
        /// <returns>Returns the path builder with the conour drawn on.</returns>
        public static IPathBuilder CreateContour(IPathBuilder pathBuilder, IContour contour, bool isHole = false)
        {
            // The contour must have at least one edge, because First throws on an empty contour.
            var startPoint = contour.Edges.First().GetStartPoint2D();
            pathBuilder.MoveTo(startPoint.X, startPoint.Y);

            // A contour that starts with a circle is drawn as that single circle. Any further
            // edges are ignored and the path is not closed.
            if (contour.Edges.First().EdgeType == EdgeType.Circle)
                return CreateEdge(pathBuilder, contour.Edges.First());

            // Each edge continues from the previous end point, so the edges must be in order and
            // connect end to start.
            foreach (var edge in contour.Edges)
            {
                pathBuilder = CreateEdge(pathBuilder, edge);
            }

            pathBuilder.Close();

            return pathBuilder;
        }

        /// <summary>
        /// Takes a edge of the geometry contour and draws it.
        /// </summary>
        /// <param name="pathBuilder">The path builder to draw on.</param>
        /// <param name="edge">The edge to be drawn.</param>
        /// <returns>Returns the path builder with the edge drawn on it.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Throws an exception if the switch does not have an exact match.
        /// </exception>
        public static IPathBuilder CreateSingleEdge(IPathBuilder pathBuilder, IEdge edge)
        {
            var startPoint = edge.GetStartPoint2D();
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .LineTo(edge.GetEndPoint2D().X, edge.GetEndPoint2D().Y);
                case EdgeType.Arc:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .Arc()
                        .Center(edge.Points[0].X, edge.Points[0].Y)
                        .Radius(edge.Radius)
                        .StartAngle(edge.StartAngle)
                        .EndAngle(edge.EndAngle);
                case EdgeType.Circle:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .Circle()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Takes an edge and draws it with the path builder.
        /// </summary>
        /// <param name="pathBuilder">The path builder to draw on.</param>
        /// <param name="edge">The edge to be drawn.</param>
        /// <returns>Returns a path builder with the edge drawn on it.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Throws an exception if the switch does not have an exact match.
        /// </exception>
        private static IPathBuilder CreateEdge(IPathBuilder pathBuilder, IEdge edge)
        {
            // The line goes to the edge's first point, not to its end point. This keeps the
            // contour joined only when each edge's first point is where the previous edge ended.
            var startPoint = edge.Points.First();
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return pathBuilder
                        .LineTo(startPoint.X, startPoint.Y);
                case EdgeType.Arc:
                    return pathBuilder
                        .Arc()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius)
                        .StartAngle(edge.StartAngle)
                        .EndAngle(edge.EndAngle);
                case EdgeType.Circle:
                    return pathBuilder
                        .Circle()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

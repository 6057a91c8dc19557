/*
 * Draws storey level lines with labels on a non-horizontal drawing plane. For each storey, the
 * line where its plane meets the drawing plane is projected into 2D and clipped against the
 * location's bounding box. The line is extended past its second intersection, scaled by 10 and
 * stroked in magenta on the storeys layer. A triangular marker and a linked text block with the
 * storey name and height are then placed at the line's end. DrawStoreysOnPlane reports whether at
 * least one line was drawn.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Language.Architecture;
using FluentPDF.File;
using PrefabPrint.Print.StoreyFloorPlan;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasStoreyLabel
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfCanvasStoreyLabel(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public bool DrawStoreysOnPlane()
        {
            var isAnyStoreysDrawn = false;

            Plane plane = buildingSelector.Location.Get.Plane();
            Quaternion quaternion = buildingSelector.Location.Get.Quaternion();
            var boundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // A horizontal drawing plane draws nothing and returns false before any storey is
            // read.
            if (plane.IsHorizontalPlane())
            {
                return false;
            }

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                var line = GetLineForStorey(storey, quaternion, plane);

                List<Point2D> intersectionPoints = boundingBox2D.GetLineIntersectionPoints(line);
                // Lines that miss the box or touch it at a single point are skipped, and only the
                // first two intersection points are used.
                if (2 <= intersectionPoints.Count)
                {
                    var startPoint = intersectionPoints[0].Scale(10);
                    // The 0.8 extension is applied in model units before scaling, so on the canvas
                    // it adds 8 units.
                    var endPoint = ExtendStoreyLineEnd(intersectionPoints[1], line.Direction).Scale(10);
                    if (unitOfWork.PrintSettingsRepository.GetIsAllStoreysPrintedInSinglePage())
                    {
                        // When every storey is printed on a single page, the end point moves a
                        // further 16 canvas units in X.
                        endPoint.Add(16, 0);
                    }

                    isAnyStoreysDrawn = true;
                    pdfBuilder
                        .ContinueCanvas()
                        .AddShape()
                            .MoveTo(startPoint.X, startPoint.Y)
                            .LineTo(endPoint.X, endPoint.Y)
                            .Set()
                            .AddToLayer(architectureLanguage.Storeys.UppercaseFirst())
                            .Stroke(FluentPDF.Enum.Color.Magenta)
                        .Build();
                    // CreateStoreyIcon subtracts twice this half-length vector, so for a unit
                    // direction (1, 0) the marker sits at the end point minus (1, 0).
                    CreateStoreyLabel(storey, endPoint, line.Direction.Scale(0.5));
                }
            }
            return isAnyStoreysDrawn;
        }

        private static Line2D GetLineForStorey(Domain.Models.Dimension.Storey.IStorey storey, Quaternion quaternion, Plane plane)
        {
            // The direction is rotated with the origin as placement, so only its orientation
            // changes before it is made unit length.
            Line3D line3D = storey.GetStoreyPlane().GetLineIntersectingPlanes(plane);
            Point2D point2D = line3D.Point.TransformToPoint2D(quaternion);
            Point2D direction = line3D.Direction.TransformGlobalToLocal(quaternion, new Point3D()).ConvertToUnitVector();

            return Line2D.NewLine()
                .StartPoint(point2D)
                .Direction(direction);
        }

        /// <summary>
        /// Picks the sign of the extension so it points toward +X, or toward +Y when |X| is below
        /// 0.001. For example, a direction of (-1, 0) gives a scale of -0.8 and adds (0.8, 0),
        /// while (0, -1) gives (0, 0.8).
        /// </summary>
        private static Point2D ExtendStoreyLineEnd(Point2D endPoint2D, Point2D direction)
        {
            double storeyWidth = 0.8;
            direction.ConvertToUnitVector();
            double directionScale = 0 < direction.X ? storeyWidth : -storeyWidth;
            if (Math.Abs(direction.X) < Math.Pow(10, -3))
            {
                directionScale = 0 < direction.Y ? storeyWidth : -storeyWidth;
            }
            endPoint2D.Add(direction.Scale(directionScale));
            return endPoint2D;
        }

        /// <summary>
        /// Places the text 5 canvas units right of the point, vertically centred. The height uses
        /// three decimals in the invariant culture, e.g. 3.5 becomes "3.500". The whole block links
        /// to the target formed from the storey Guid and the floor-plan value.
        /// </summary>
        public void CreateStoreyLabel(Domain.Models.Dimension.Storey.IStorey storey, Point2D point, Point2D direction)
        {
            CreateStoreyIcon(point, direction);

            pdfBuilder
                .ContinueCanvas()
                .AddContent()
                    .RelativeToCanvas(point.X + 5, point.Y)
                    .AddToLayer(architectureLanguage.Storeys.UppercaseFirst())
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Action
                        .ReferenceTo($"{storey.Guid}{StoreyFloorPlanEnum.FloorPlan}")
                        .Add(
                            pdfBuilder.Add
                                .Text(storey.Name)
                                .TextStyle
                                .Size(FluentPDF.Enum.FontSize.Large)
                                .Color(FluentPDF.Enum.Color.Magenta)
                                .Return()
                                .Build()
                            )
                        .Add(pdfBuilder.Add
                                .Text($"{storey.Height.ToString("N3", CultureInfo.InvariantCulture)}")
                                .TextStyle
                                .Size(FluentPDF.Enum.FontSize.Large)
                                .Bold()
                                .UnderLine()
                                .Color(FluentPDF.Enum.Color.Magenta)
                                .Return()
                                .Build()
                            )
                .Build();
        }

        /// <summary>
        /// The triangle is defined with its tip at the local origin and a base 3 wide at 3.75, so
        /// rotating by the line angle and translating puts the tip on iconPoint.
        /// </summary>
        private void CreateStoreyIcon(Point2D storeyLineEndPoint2D, Point2D direction)
        {
            Point2D iconPoint = storeyLineEndPoint2D.DeepCopy().Subtract(direction.DeepCopy().Scale(2));
            pdfBuilder
                .ContinueCanvas()
                .AddShape()
                    .MoveTo(0, 0)
                    .LineTo(1.5, 3.75)
                    .LineTo(-1.5, 3.75)
                    .Set()
                    .Fill(FluentPDF.Enum.Color.Magenta)
                    .Rotate(direction.GetAngle())
                    .Translate(iconPoint.X, iconPoint.Y)
                    .AddToLayer(architectureLanguage.Storeys.UppercaseFirst())
                .Build();
        }
    }
}

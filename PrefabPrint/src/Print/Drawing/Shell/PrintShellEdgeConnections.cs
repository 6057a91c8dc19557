/*
 * Draws one shell element on a page of its own, with each edge labelled by its index and its edge
 * connection type name. AddShell sizes the page from the geometry's bounding box, adds an
 * unnumbered subsection titled with the element name, opens a canvas, draws the outline, and then
 * calls AddLineIndex for each edge before building the canvas. AddLineIndex draws through
 * ContinueCanvas, so it only works while that canvas is open and not yet built.
 */
using System;
using Common.ExtensionMethods.Geometry;
using Domain.UnitOfWork;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.Drawing.Object;
using static System.Math;

namespace PrefabPrint.Print.Drawing.Shell
{
    public class PrintShellEdgeConnections
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private const double MinimumPageWidth = 210;

        public PrintShellEdgeConnections(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public void AddShell(IElementDefinition<ICoverMark> element, Color elementColor)
        {
            var boundingBox = element.Mark.Geometry.GetBoundingBox2D();
            // Geometry is drawn at 10 times its size, plus margins of 80 in width and 110 in
            // height, and the width never drops below 210. Example: a 5 by 3 box gives max(130,
            // 210) = 210 by 140, and a 30 by 3 box gives 380 by 140.
            pdfBuilder.Add.Page().OtherPageSize()
                .Width(Max(boundingBox.Size.X * 10 + 80, MinimumPageWidth))
                .Height(boundingBox.Size.Y * 10 + 110);
            pdfBuilder.Add.Section(SectionType.Sub2Section).Text(element.Element.Name)
                .RemoveSectionNumberAndBookmark(true).AddToDocumentHere();

            var maximumLineLoadSize = Max(pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(),
                pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());
            var canvas = pdfBuilder.Add.Canvas().HereAt(maximumLineLoadSize).LeftTop();

            PdfCanvasGeometry.Geometry(canvas.AddShape(), element.Mark.Geometry.DeepCopy(), elementColor, null);
            // Edges are fetched by index until GetEdge returns null, and at most 1000 are
            // labelled. Even indices are drawn black and odd indices red, so neighbouring edges
            // differ.
            for (var edgeCount = 0; edgeCount < 1000; edgeCount++)
            {
                var edge = element.Mark.Geometry.GetEdge(edgeCount);
                if (edge == null)
                    break;
                var color = edgeCount % 2 == 0 ? FluentPDF.Enum.Color.Black : FluentPDF.Enum.Color.Red;
                AddLineIndex(edge, edgeCount, color);
            }
            canvas.Build();
        }

        private void AddLineIndex(IEdge edge, int lineIndex, Color color)
        {
            // Scaling a copy keeps edge at its original size, and the label offset below uses that
            // original edge.
            var edgeCopy = edge.DeepCopy().Scale(10);
            
            //Line
            var shape = pdfBuilder.ContinueCanvas().AddShape();
            PdfCanvasGeometry.CreateSingleEdge(shape, edgeCopy);
            shape.Set().LineWidth(1).Stroke(color).Build();
            
            //Multileader
            var center = edgeCopy.GetCenter();
            // The label sits 3 units from the scaled midpoint, along the edge's clockwise
            // perpendicular. All labels join the EdgeConnection no-overlap group with a minimum
            // distance of 3.
            var textPosition = center.DeepCopy().Add(edge.GetDirectionPerpendicularClockwise().Scale(3));
            pdfBuilder.ContinueCanvas().AddMultiLeader().ArrowHeadLocation(center.X, center.Y)
                .TextLandingPosition(textPosition.X, textPosition.Y)
                .Append($"{lineIndex} | {unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType).Name}")
                .FontSize(6).NoOverLapGroup.AddToNoOverlapGroup("EdgeConnection").SetMinimumDistance(3).Build()
                .Color(color).Build();
        }
    }
}

/*
 * Writes the information sub-section for a storey into the PDF: an unnumbered heading, a plane
 * drawing of the storey, then width and height, slab thickness, concrete strength and
 * center-of-gravity text. Create runs these steps in a fixed order because each writer appends at
 * the PDF builder's current cursor. The shell parts are fetched and sorted once, by minimum X and
 * then minimum Y. The same sorted list then goes to the thickness, material and center-of-gravity
 * writers, so all three report shells in the same left-to-right order.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.StoreyInformation.Text;

namespace PrefabPrint.Print.StoreyInformation
{
    public class PdfStoreyPlaneInformation
    {
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfStoreyGeometry pdfStoreyGeometry;
        private readonly PdfStoreyMaterial pdfStoreyMaterial;
        private readonly PdfStoreyThickness pdfStoreyThickness;
        private readonly PdfStoreyWeightInformation pdfStoreyWeightInformation;
        private readonly PdfStoreyCenterOfGravity pdfStoreyCenterOfGravity;

        public PdfStoreyPlaneInformation(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfCanvasElevation pdfCanvasElevation, PdfStoreyGeometry pdfStoreyGeometry, PdfStoreyMaterial pdfStoreyMaterial, PdfStoreyThickness pdfStoreyThickness, PdfStoreyWeightInformation pdfStoreyWeightInformation, PdfStoreyCenterOfGravity pdfStoreyCenterOfGravity)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfStoreyGeometry = pdfStoreyGeometry;
            this.pdfStoreyMaterial = pdfStoreyMaterial;
            this.pdfStoreyThickness = pdfStoreyThickness;
            this.pdfStoreyWeightInformation = pdfStoreyWeightInformation;
            this.pdfStoreyCenterOfGravity = pdfStoreyCenterOfGravity;
        }

        /// <summary>
        /// Returns a Y position that lies below both the drawn plane and the text written after it.
        /// </summary>
        public double Create()
        {
            CreateInformationHeader();
            // The cursor is read after the heading but before the plane, so subtracting the
            // plane's height from it gives the Y just under the drawing.
            var beginningYCursorPosition = pdfBuilder.Get.YCursorPositionPage();
            var dimensionPlaneSize = CreateDimensionPlane();
            pdfStoreyGeometry.CreateGeometryInformation();
            // The list is materialized once so that all three writers see the same shells in the
            // same order.
            var shellParts = OrderedList(buildingSelector.Shells().GetPhysicalMarks()).ToList();
            pdfStoreyThickness.CreateThicknessInformation(shellParts);
            pdfStoreyMaterial.CreateMaterialInformation(shellParts);
            pdfStoreyCenterOfGravity.CreateCenterOfGravityInformation(shellParts);

            // Takes the smaller of the two Y values. For example, a start of 500 with a plane 200
            // high gives 300; if the cursor after the text is 420, the result is 300.
            return System.Math.Min(pdfBuilder.Get.YCursorPositionPage(), beginningYCursorPosition - dimensionPlaneSize.GetY());
        }

        private void CreateInformationHeader()
        {
            pdfBuilder.Add.Section(SectionType.Sub2Section).Text(defaultLanguage.Informations.UppercaseFirst()).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
        }

        private PdfPoint CreateDimensionPlane()
        {
            // Every drawing option is switched on for the storey plane.
            var showObjects = new ShowObjects
            {
                ElementNameIsShown = true,
                ShellsIsDrawn = true,
                BarsOnPlaneIsDrawn = true,
                BasIntersectingPlaneIsDrawn = true,
                RebarAnchorageIsDrawn = true,
                GridLinesIsDrawn = true,
                DimensionLinesIsDrawn = true,
                StoreysIsDrawn = true,
                CoordinateSystem = true
            };
            if (buildingSelector.Location.Get.Storey() == null)
            {
                showObjects.StoreysIsDrawn = true;
            }

            var canvasBuilder = pdfCanvasElevation.CreateStoreyCanvas(true);
            pdfCanvasElevation.CreatePlane(showObjects);
            // The canvas size is captured before Build is called and is returned so that Create
            // can use its Y extent.
            var tempSize = canvasBuilder.GetCurrentCanvasSize(true);
            canvasBuilder.Build();
            return tempSize;
        }

        private static IEnumerable<IElementDefinition<ISlabMark>> OrderedList(IEnumerable<IElementDefinition<ISlabMark>> unorderedElements)
        {
            // Ties on minimum X are broken by minimum Y. For example, minimum points (2,0), (0,5)
            // and (0,1) come out as (0,1), (0,5), (2,0).
            return unorderedElements.OrderBy(shell => shell.GetMinimumPoint2D().X).ThenBy(shell => shell.GetMinimumPoint2D().Y).ToList();
        }
    }
}

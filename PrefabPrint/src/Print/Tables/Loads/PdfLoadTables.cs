/*
 * Builds the loads part of a PDF report by checking the selected building for five kinds of load
 * and, for each kind that has any, adding an unnumbered, unbookmarked sub-subsection heading
 * followed by a table from a specialised builder. CreateTables first stores the coordinate-system
 * origin in a field and then runs the five steps in a fixed order: point forces, point moments,
 * line loads normal to the axis, shear loads parallel to the axis and line moments. A load kind
 * with no entries gets neither a heading nor a table. Every heading and table goes to the same
 * optional layer.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Selector;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Tables.Loads.LineLoads;
using PrefabPrint.Print.Tables.Loads.PointLoads;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Tables.Loads
{
    public class PdfLoadTables
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfLineLoadTable pdfLineLoadTable;
        private readonly PdfForceTables pdfForceTables;
        private readonly PdfMomentTable pdfMomentTable;
        private readonly MechanicsLanguage mechanicsLanguage;

        /// <summary>
        /// CreateTables sets this before any table step runs, and the private methods read it from
        /// here rather than taking it as a parameter, so they must only be called after it is
        /// assigned.
        /// </summary>
        private Point2D leftBottomCornerCoordinateSystem;

        public PdfLoadTables(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfLineLoadTable pdfLineLoadTable, PdfForceTables pdfForceTables, PdfMomentTable pdfMomentTable, MechanicsLanguage mechanicsLanguage)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfLineLoadTable = pdfLineLoadTable;
            this.pdfForceTables = pdfForceTables;
            this.pdfMomentTable = pdfMomentTable;
            this.mechanicsLanguage = mechanicsLanguage;
        }

        /// <summary>
        /// layerName defaults to null and is passed unchanged to every heading and table builder,
        /// so whatever a null layer means is decided by those builders.
        /// </summary>
        public void CreateTables(Point2D inputLeftBottomCornerCoordinateSystem, bool isElementConnectionVisible, string layerName = null)
        {
            leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;
            PointLoadTable(layerName, isElementConnectionVisible);
            PointMomentLoadTable(layerName, isElementConnectionVisible);
            LineLoadTable(layerName, isElementConnectionVisible);
            ShearLoadTable(layerName, isElementConnectionVisible);
            LineMomentLoadTable(layerName, isElementConnectionVisible);
        }

        private void PointLoadTable(string layerName, bool isElementConnectionVisible)
        {
            // This step only checks whether any point load is a force. It does not pass the loads
            // on, because PdfForceTables receives only the origin and the layer and selects its
            // own loads.
            if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == LoadType.Force))
            {
                // The ?? "" gives an empty heading instead of null if UppercaseFirst returns null.
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(mechanicsLanguage.PointLoads.UppercaseFirst() ?? "").AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
                pdfForceTables.Create(leftBottomCornerCoordinateSystem, layerName, isElementConnectionVisible);
            }
        }

        private void PointMomentLoadTable(string layerName, bool isElementConnectionVisible)
        {
            if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == LoadType.Moment))
            {
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(mechanicsLanguage.Moments.UppercaseFirst() ?? "").AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
                pdfMomentTable.Create(leftBottomCornerCoordinateSystem, layerName, isElementConnectionVisible);
            }
        }

        private void LineLoadTable(string layerName, bool isElementConnectionVisible)
        {
            // ToList runs the query once, so Any and the table builder both work on the same
            // materialised list instead of enumerating the source twice.
            var loads = buildingSelector.Loads.Get.LineLoadsNormalToAxis().ToList();

            if (loads.Any())
            {
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(mechanicsLanguage.LineLoads.UppercaseFirst() ?? "").AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
                // The same line-load table builder serves three load kinds, and ForceType selects
                // the printed component: ForceY for loads normal to the axis here, ForceX for
                // shear loads and MomentZ for line moments.
                pdfLineLoadTable.Create(loads, ForceType.ForceY, leftBottomCornerCoordinateSystem, isElementConnectionVisible, layerName);
            }
        }

        private void ShearLoadTable(string layerName, bool isElementConnectionVisible)
        {
            var loads = buildingSelector.Loads.Get.LineLoads2DParallelToAxis().ToList();

            if (loads.Any())
            {
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(mechanicsLanguage.ShearLoads.UppercaseFirst() ?? "").AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
                pdfLineLoadTable.Create(loads, ForceType.ForceX, leftBottomCornerCoordinateSystem, isElementConnectionVisible, layerName);
            }
        }

        private void LineMomentLoadTable(string layerName, bool isElementConnectionVisible)
        {
            // Line moments use the shared line-load table builder and are told apart from the
            // other line loads only by MomentZ.
            var loads = buildingSelector.Loads.Get.LineMoments2DParallelToAxis().ToList();

            if (loads.Any())
            {
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(mechanicsLanguage.LineMoments.UppercaseFirst() ?? "").AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
                pdfLineLoadTable.Create(loads, ForceType.MomentZ, leftBottomCornerCoordinateSystem, isElementConnectionVisible, layerName);
            }
        }
    }
}

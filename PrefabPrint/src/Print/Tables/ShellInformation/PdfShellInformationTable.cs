/*
 * Builds the shell element information block of a printed report: a subsection heading, geometry
 * text, and then a table with one row per shell, grouped by storey. CreateWeightInformation
 * chooses the column layout from the print format, prints the header row, and then fills the rows.
 * The shared table field holds the table currently being filled. In A4 format it is replaced
 * whenever the rows overflow a page, and each new page repeats the header and the storey cell. In
 * full-size format each row also gets a red arrow that points at the element on the drawing
 * canvas.
 */
namespace PrefabPrint.Print.Tables.ShellInformation {
    using System.Collections.Generic;
    using System.Linq;
    using Common.ExtensionMethods;
    using Common.Language.Architecture;
    using Common.Language.Default;
    using Common.Language.VariableNames;
    using Domain.Services.Element;
    using Domain.Services.Selector;
    using Domain.Services.Material;
    using Domain.DataTransferObject.Enums;
    using Domain.Language.ElementTypes;
    using Domain.Models.Dimension.Mark.Covers;
    using Domain.Models.Dimension.Mark.Slabs;
    using Domain.Models.Dimension.Material;
    using Domain.Models.Dimension.Storey;
    using Domain.UnitOfWork;
    using FluentPDF.Enum;
    using FluentPDF.File;
    using FluentPDF.Table;
    using PrefabPrint.Print.StoreyInformation.Text;
    using PaperSize = FluentPDF.Enum.PaperSize;
    using SectionType = FluentPDF.Enum.SectionType;

    public class PdfShellInformationTable {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfStoreyWeightInformation pdfStoreyWeightInformation;
        private readonly PdfStoreyGeometry pdfStoreyGeometry;
        private readonly IMaterialService materialService;
        /// <summary>
        /// The table being filled; AddNewPage replaces it, so rows added after a page break go into
        /// a fresh table below a repeated header.
        /// </summary>
        private ITableBuilder table;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly VariableNamesLanguage variableNamesLanguage = new VariableNamesLanguage();

        public PdfShellInformationTable(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IMaterialService materialService, PdfStoreyWeightInformation pdfStoreyWeightInformation, PdfStoreyGeometry pdfStoreyGeometry) {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.pdfStoreyWeightInformation = pdfStoreyWeightInformation;
            this.pdfStoreyGeometry = pdfStoreyGeometry;
        }

        public void CreateWeightInformation(Common.Geometry.Point2D lowerLeftCornerCanvas) {
            // The block is written only when the shells have FEM marks; otherwise the document
            // gets nothing, not even the heading.
            if (!this.buildingSelector.Shells().GetFEMMarks().Any()) {
                return;
            }

            this.pdfBuilder.Add.Section(SectionType.SubSection)
                .Text(this.defaultLanguage.Informations.UppercaseFirst()).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();

            this.pdfStoreyGeometry.CreateGeometryInformation();

            this.pdfBuilder.Add.Text(this.elementTypesLanguage.Element + " " + this.defaultLanguage.Informations).AddToDocumentHere();

            // The column layout depends on the format, because full-size adds an extra column for
            // the arrow cell.
            switch (this.unitOfWork.PrintSettingsRepository.GetPrintFormat()) {
                case PrintFormat.FullSizeFormat:
                    this.table = this.DefineColumns(PrintFormat.FullSizeFormat);
                    break;
                case PrintFormat.A4Format:
                    this.table = this.DefineColumns(PrintFormat.A4Format);
                    break;
            }

            // The header has to come before the rows, because PrintTableRows adds cells in row
            // order to the same table.
            this.PrintHeader();

            this.PrintTableRows(lowerLeftCornerCanvas);
        }

        private void PrintHeader() {
            // Six header cells: storey, name, f_ck in MPa, thickness t in mm, weight G_Ek in kN
            // and centre-of-gravity X in m. The numeric columns of each row follow this order.
            this.table.AddTopLine()
                .AddCell(this.pdfBuilder.Add.Text(this.architectureLanguage.Storey.UppercaseFirst()).TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddCell(this.pdfBuilder.Add.Text(this.defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Add.Text("").AppendMath("f").AppendSubScript("ck").Append(", MPa").GetText()).TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Add.Text("").AppendMath("t").Append(", mm").GetText()).TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Add.Text("").AppendMath("G").AppendMathSubscript("Ek").Append(", kN").GetText()).TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddCell(this.pdfBuilder.Add.Text(this.variableNamesLanguage.CenterOfGravity + ", m").TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build()).Build()
                .AddBottomLine();
        }

        private void PrintTableRows(Common.Geometry.Point2D lowerLeftCornerCanvas) {
            PrintFormat printFormat = this.unitOfWork.PrintSettingsRepository.GetPrintFormat();
            var physicalMarks = new List<IElementDefinition<ICoverMark>>();

            physicalMarks.AddRange(this.buildingSelector.Shells().GetPhysicalMarks());
            physicalMarks.AddRange(this.buildingSelector.Shells().GetFictitiousShells());
            // Physical and fictitious shells are merged and sorted by storey height and then by
            // left edge X, so marks within a storey print left to right.
            physicalMarks = physicalMarks.OrderBy(x => x.GetStorey().Height).ThenBy(x => x.GetMinimumPoint2D().X).ToList();

            if (!physicalMarks.Any()) {
                return;
            }

            var firstLine = true;
            var count = 0;
            // Storeys are visited in repository order. The height sort only sets the order of
            // marks inside a storey.
            foreach (IStorey storey in this.unitOfWork.StoreyRepository.GetAll()) {
                var marksOfStorey = physicalMarks.Where(x => x.GetStorey().Guid == storey.Guid).ToList();

                if (!marksOfStorey.Any()) {
                    continue;
                }

                // Only physical marks are used here, so materials are looked up only for slabs.
                // Fictitious shells never need one.
                var shells = this.buildingSelector.Shells().GetPhysicalMarks().OrderBy(x => x.GetStorey().Height).ThenBy(x => x.GetMinimumPoint2D().X);
                List<IMaterial> materials = this.GetMaterials(shells);

                // A separator line is placed before every storey group except the first.
                if (firstLine) {
                    firstLine = false;
                } else {
                    this.table.AddLineBetween().StartIndex(0).ToLastColumn(0);
                }

                // The bottom margin is converted from points (1/72 inch) to millimetres, e.g. 72
                // pt gives 25.4 mm.
                var bottomMargin = this.pdfBuilder.Document.GetBottomMargin() / 72 * 25.4;
                // The space left on the page above the margin is divided by 6.93, floored, and
                // reduced by 3. For example, a cursor at 200 with a margin of 25.4 gives
                // floor(174.6 / 6.93) = 25, so 22 rows fit.
                var maxStoreyRowCount = (int)(System.Math.Floor((this.pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) - 3;
                
                // count holds rows already placed on this page by earlier storeys. In the
                // single-page A4 format the storey cell therefore spans only the rows left on the
                // page, and it is skipped when none are left.
                var rowSpanCount = printFormat == PrintFormat.A4Format ? System.Math.Min(marksOfStorey.Count, maxStoreyRowCount - count) : marksOfStorey.Count;
                // For example, 10 marks with 22 rows of capacity and 15 rows already used give a
                // span of min(10, 7) = 7. A span of 0 or less adds no storey cell.
                if (rowSpanCount > 0)
                    this.table.AddCell(storey.Name).MaxWidth(40).RowSpan(rowSpanCount).VerticalAlignment(VerticalAlignment.Middle).Build();

                int printedMarkCount = 0;
                foreach (IElementDefinition<ICoverMark> tempElementDefinition in marksOfStorey) {
                    // Page breaks happen only in A4 format. Full-size format puts every row in one
                    // table.
                    if (printFormat == PrintFormat.A4Format && count >= maxStoreyRowCount) {
                        // The finished table is closed and placed before the new page starts.
                        // Otherwise its rows would be lost when the table field is replaced.
                        this.table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
                        this.AddNewPage();
                        maxStoreyRowCount = (int)(System.Math.Floor((this.pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) - 3;
                        // On the new page the storey cell is repeated and spans only the marks of
                        // this storey not yet printed (printedMarkCount of them are done), capped by the new page
                        // capacity.
                        rowSpanCount = System.Math.Min((marksOfStorey.Count - printedMarkCount), maxStoreyRowCount);
                        this.table.AddCell(storey.Name).MaxWidth(40).RowSpan(rowSpanCount).VerticalAlignment(VerticalAlignment.Middle).Build();
                        count = 0;
                    }
                    // Names are shortened through AbbreviationLongString with a limit of 12.
                    this.table.AddCell(tempElementDefinition.Element.Name.AbbreviationLongString(12)).Build();
                    if (tempElementDefinition is IElementDefinition<ISlabMark>) {
                        IElementDefinition<ISlabMark> tempSlabElementDefinition = tempElementDefinition as IElementDefinition<ISlabMark>;
                        // The slab's material must be among the loaded materials, because First
                        // throws when nothing matches.
                        IMaterial material = materials.First(x => x.Guid == tempSlabElementDefinition.Mark.Material);

                        if (material.MaterialType == MaterialType.Concrete) {
                            this.table.AddCell(this.materialService.GetConcrete(material.MaterialPropertyGuid).CharacteristicCompressiveCylinderStrength).Build();
                        } else {
                            // A non-concrete material prints 0 as its strength.
                            this.table.AddCell(00.0).Build();
                        }

                        // Thickness is multiplied by 1000 to match the header's mm unit, e.g. 0.2
                        // becomes 200.
                        this.table.AddCell(tempSlabElementDefinition.Mark.Thickness * 1000.0).Build();
                        this.table.AddCell(this.pdfStoreyWeightInformation.GetWeightShellElement(tempElementDefinition.Mark as ISlabMark)).Build();
                    } else {
                        // Fictitious shells have no material or thickness, so both cells show 0.
                        // Only their weight comes from the fictitious-shell overload.
                        this.table.AddCell(00.0).Build();
                        this.table.AddCell(00.0).Build();
                        this.table.AddCell(this.pdfStoreyWeightInformation.GetWeightShellElement(tempElementDefinition.Mark as Domain.Models.Dimension.Mark.Fictitious.IFictitiousShellMark)).Build();
                    }

                    // The X value is measured from the building bounding box's left edge. For
                    // example, a centre of gravity at 1.2 plus a placement of 5.0 minus a box
                    // minimum of 2.0 gives 4.2.
                    this.table.AddCell(tempElementDefinition.Mark.Geometry.CenterOfGravity().X + tempElementDefinition.Element.GetPlacement2D().X - this.buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X).Build();
                    // The arrow target uses the bounding box without anchorage, which differs from
                    // the box used for the centre of gravity above.
                    var elementPlacementPoint2D = tempElementDefinition.Element.GetPlacement2D().Subtract(this.buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
                    if (printFormat == PrintFormat.FullSizeFormat) {
                        this.table.AddCell(this.pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Red).Build()).AddArrow()
                            .ArrowTo((elementPlacementPoint2D.X + tempElementDefinition.Mark.Geometry.GetBoundingBox2D().MaximumPoint.X / 2) * 10 + lowerLeftCornerCanvas.X, (elementPlacementPoint2D.Y + tempElementDefinition.Mark.Geometry.GetBoundingBox2D().MaximumPoint.Y / 2) * 10 + lowerLeftCornerCanvas.Y)
                            .ArrowLineStartLocation(FluentPDF.Enum.LocationRectangle.Center).Color(Color.Red).Build().Build();
                    }
                    
                    ++printedMarkCount;
                    ++count;
                }
            }

            // Closes and places the last table, whether it is the only table or the one begun on
            // the last page.
            this.table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }

        private void AddNewPage() {
            // Page breaks happen only in A4, so the new table always uses the A4 columns and an A4
            // portrait page.
            this.table = this.DefineColumns(PrintFormat.A4Format);
            this.pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            this.PrintHeader();
        }

        private List<IMaterial> GetMaterials(IEnumerable<IElementDefinition<ISlabMark>> shells) {
            // A shell whose material is not in the repository is dropped. Shells sharing a
            // material give duplicate entries, which First tolerates.
            return shells.Select(elementDefinition => this.unitOfWork.MaterialRepository.Get(elementDefinition.Mark.Material)).Where(material => material != null).ToList();
        }

        private ITableBuilder DefineColumns(PrintFormat printFormat) {
            const int size = 20;
            var table = this.pdfBuilder.Add.Table();
            // Storey (width 40) and name (width 50) are centred. The width-20 column is duplicated
            // for the numeric value columns.
            table.AddColumn().Width(40).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(size)
                .Duplicate(4);
            if (printFormat == PrintFormat.FullSizeFormat) {
                // Only full-size format gets the narrow column that holds the arrow image cell.
                table.AddColumn().Width(10);
            }

            return table.Build();
        }
    }
}

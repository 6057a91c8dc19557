/*
 * Builds a PDF table of the force at each rebar anchorage, grouped by storey. Create wraps each
 * anchorage in an Anchorage2D holding its plan point on the shell it meets. It sorts them by
 * position, gives each the larger of its absolute maximum tension and compression forces, and
 * drops forces that round to zero. It then writes rows storey by storey; in A4 format it counts
 * rows against the page and starts a new A3 landscape page with a fresh header when an anchorage
 * no longer fits. The table and the current row's direction are shared fields, so the row helpers
 * rely on CreateRebarAnchorageRow having set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using iText.Layout.Element;
using MoreLinq;
using FluentPDF.Table.Column;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using Common.ExtensionMethods;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Tables.Anchorage.PointLoads
{
    public class PdfAnchorageTable
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly ITrussForce trussForce;
        /// <summary>
        /// Replaced by a fresh header table at every A4 page break; rows always go into the current
        /// one, and Create closes the last one at the end.
        /// </summary>
        private ITableBuilder table;
        /// <summary>
        /// Set by CreateRebarAnchorageRow for the row being built; the arrow, force-split, capacity
        /// and tooltip helpers read it and isOneDirection, so they must run after both are set for
        /// that row.
        /// </summary>
        private Point2D direction;
        private bool isOneDirection;
        /// <summary>
        /// Must be set before TableHeaderBuilder runs, because it decides whether the check column
        /// and the design value column exist.
        /// </summary>
        private bool printCalculationChecks;
        /// <summary>
        /// Origin for the full-size format's drawing arrows; plan x and y are multiplied by 10 and
        /// added to it.
        /// </summary>
        private Point2D leftBottomCornerCoordinateSystem;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfAnchorageTable(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, ITrussForce trussForce)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.trussForce = trussForce;
        }

        public void Create(Point2D inputLeftBottomCornerCoordinateSystem, string layerName = "")
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;
            printCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
            // The same load combination is used for the forces here, for
            // AnyRebarAnchorageWithForce and for the design values in the capacity cells.
            var ultimateLoadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;

            //Get forces and add corresponding information to each Anchorage2D
            var nonZeroAnchorages2D = new List<Anchorage2D>();
            foreach (var anchorage2D in GetOrderedAnchorages2D())
            {
                double tensionForce = trussForce.GetAbsoluteMaximumTensionForce(anchorage2D.Anchorage.Truss.Element.Guid, ultimateLoadCombinationGuid);
                double compressionForce = trussForce.GetAbsoluteMaximumCompressionForce(anchorage2D.Anchorage.Truss.Element.Guid, ultimateLoadCombinationGuid);

                // The larger absolute maximum becomes the row force; e.g. tension 12.5 and
                // compression 8 give 12.5 as tension. On a tie IsTension is false, so the row is
                // drawn as compression.
                anchorage2D.AnchorageForce = Math.Max(compressionForce, tensionForce);
                anchorage2D.IsTension = compressionForce < tensionForce;

                // Forces that round to zero at the document's decimal setting are dropped; with 2
                // decimals the limit is 10^-2 = 0.01, so 0.004 is skipped.
                if (Math.Abs(anchorage2D.AnchorageForce) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())) continue;
                {
                    nonZeroAnchorages2D.Add(anchorage2D);
                }
            }

            // Checked over every rebar anchorage with GetAbsoluteMaximum, including those without
            // a shell intersection; when none passes, nothing is written, not even the heading.
            if (AnyRebarAnchorageWithForce() == false)
                return;

            // A4 output puts the table on an A3 landscape page; later breaks use the same page
            // type.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();

            // The heading is written once, while TableHeaderBuilder runs again after each page
            // break so every page repeats the column headers.
            TableHeader(layerName);
            table = TableHeaderBuilder(layerName);

            //Go Building Storey by Storey. If the storey has anchorages with force, add it to the printing.
            var isFirstStorey = true;
            // Rows placed on the current page since the last break; it is not reset per storey, so
            // storeys sharing a page share the same row budget.
            var subStoreyCounter = 0;
            foreach (IStorey storey in unitOfWork.StoreyRepository.GetAll())
            {
                // Within a storey, anchorages keep the plan order from GetOrderedAnchorages2D;
                // storeys follow the repository order.
                var anchorageOnStorey = nonZeroAnchorages2D.Where(x => x.Anchorage.Truss.GetStorey().Guid == storey.Guid).ToList();
                if (anchorageOnStorey.Any() == false) continue;

                // Bottom margin converted from points to millimetres (72 points and 25.4 mm per
                // inch).
                double pageEndMargin = pdfBuilder.Document.GetBottomMargin() / 72f * 25.4;
                // Rows that fit: height above the margin divided by 6.93, floored, minus 2; e.g.
                // cursor 200 and margin 20 give floor(180 / 6.93) = 25, so 23. subStoreyCounter is
                // subtracted below to get what remains.
                var availableRowSpaces = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - pageEndMargin) / 6.93)) - 2;

                // Total rows for the storey, using the same direction test as the row code; e.g. 5
                // anchorages of which 2 need a second row give 7.
                var storeyRowSpaceCount = anchorageOnStorey.Count;
                foreach (Anchorage2D anchorage2D in anchorageOnStorey)
                    if (anchorage2D.Anchorage.Direction(anchorage2D.Anchorage.StartConnectedElementGuid == anchorage2D.Shell.Element.Guid)
                            .TransformToPoint2D(anchorage2D.Shell.Element.Quaternion).Scale(anchorage2D.IsTension ? +1 : -1).IsOneDirection() == false)
                        storeyRowSpaceCount++;

                // In the A4 format the storey name cell may only span the rows left on this
                // page; the rest of the storey is covered by a new name cell after the page break.
                // Other formats never break the table, so the cell spans the whole storey.
                var shortStoreyRow = printFormat == PrintFormat.A4Format
                    ? Math.Min(storeyRowSpaceCount, availableRowSpaces - subStoreyCounter)
                    : storeyRowSpaceCount;

                // No separator above the first storey; each later storey gets a line before its
                // block.
                if (isFirstStorey)
                {
                    isFirstStorey = false;
                }
                else
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0);

                // A span of zero or less means the page is already full; then no name cell is
                // added here, and the first anchorage triggers the page break below, which adds
                // the name cell.
                if (shortStoreyRow > 0)
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0).AddCell(storey.Name)
                        .MaxWidth(40)
                        .RowSpan(shortStoreyRow)
                        .TextAlignment(HorizontalAlignment.Left).VerticalAlignment(VerticalAlignment.Middle).Build();


                var count = 0;
                foreach (Anchorage2D anchorage2D in anchorageOnStorey)
                {
                    // The rows this anchorage takes: two when its load is not along one axis.
                    var rows = anchorage2D.Anchorage.Direction(anchorage2D.Anchorage.StartConnectedElementGuid == anchorage2D.Shell.Element.Guid)
                        .TransformToPoint2D(anchorage2D.Shell.Element.Quaternion).Scale(anchorage2D.IsTension ? +1 : -1).IsOneDirection() ? 1 : 2;
                    if (printFormat == PrintFormat.A4Format)
                    {
                        // Only the plant-pad format breaks tables by hand; in other formats rows
                        // keep going into one table. The page breaks before an anchorage whose
                        // rows no longer fit.
                        if (subStoreyCounter + rows > availableRowSpaces)
                        {
                            // The rows built so far are closed with a bottom line and written
                            // before the new page starts.
                            table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Left).AddToDocumentHere();

                            pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();
                            table = TableHeaderBuilder(layerName);
                            // Recomputed for the new page, holding back 3 rows instead of 2.
                            availableRowSpaces = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - pageEndMargin) / 6.93)) - 3;
                            // count holds the storey's rows already written; e.g. a 7-row storey
                            // broken after 4 rows with 23 available spans min(3, 23) = 3.
                            shortStoreyRow = Math.Min(storeyRowSpaceCount - count, availableRowSpaces);
                            table.AddCell(storey.Name).MaxWidth(40)
                                .RowSpan(shortStoreyRow).VerticalAlignment(VerticalAlignment.Middle).Build();
                            // Restarts the page tally; the current anchorage's rows are added just
                            // after.
                            subStoreyCounter = 0;
                        }
                    }

                    CreateRebarAnchorageRow(anchorage2D);
                    // count follows this storey and subStoreyCounter this page; both grow by 1 or
                    // 2 per anchorage.
                    count += rows;
                    subStoreyCounter += rows;
                }
            }

            // Finishes whichever table is open, whether or not a break happened.
            table.AddBottomLine();
            table.AddToDocumentHere();
        }

        //Get all anchorages, generate the corresponding bar and shell and store it in a list of Anchorage2D
        private IEnumerable<Anchorage2D> GetOrderedAnchorages2D()
        {
            var anchorages2D = new List<Anchorage2D>();
            // Each anchorage yields at most one entry: the start-connected shell is tried first,
            // the end-connected one only when the start gives no intersection point; anchorages
            // meeting neither are left out.
            foreach (IAnchorage anchorage in buildingSelector.Bars().GetRebarAnchorage())
            {
                var firstAnchorage2D = new Anchorage2D(anchorage, true, buildingSelector);
                if (firstAnchorage2D.IntersectionsPoint2D != null)
                    anchorages2D.Add(firstAnchorage2D);
                else
                {
                    var secondAnchorage2D = new Anchorage2D(anchorage, false, buildingSelector);
                    if (secondAnchorage2D.IntersectionsPoint2D != null)
                        anchorages2D.Add(secondAnchorage2D);
                }
            }

            // Sorts by y, then x, rounding to 2 decimals so that nearly equal y values share a
            // line and are ordered by x; e.g. y 1.004 and 0.996 both become 1.00.
            return anchorages2D.OrderBy(x => x.IntersectionsPoint2D.Y.Round(2)).ThenBy(x => x.IntersectionsPoint2D.X.Round(2));
        }

        private bool AnyRebarAnchorageWithForce()
        {
            Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            return (from rebarAnchorage in buildingSelector.Bars().GetRebarAnchorage() where (Math.Abs(trussForce.GetAbsoluteMaximum(rebarAnchorage.Truss.Element.Guid, loadCombinationGuid))) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) select rebarAnchorage).Any();
        }

        private void TableHeader(string layerName)
        {
            // Subsection title with no number or bookmark, placed on the given layer.
            pdfBuilder.Add.Section(SectionType.SubSection).Text($"{mechanicsLanguage.TrussConnections.UppercaseFirst()}")
                .RemoveSectionNumberAndBookmark(true).AddToLayer(layerName).AddToDocumentHere();
        }

        /// <summary>
        /// Columns must match the cell order of CreateRebarAnchorageRow: storey, optional check,
        /// element, x, y, arrow, force, optional design value and, in full-size format, the drawing
        /// arrow.
        /// </summary>
        private ITableBuilder TableHeaderBuilder(string layerName)
        {
            IColumnBuilder columnBuilder = pdfBuilder.Add.Table().AddToLayer(layerName)
                .AddColumn().Width(40)
                .TextAlignment(HorizontalAlignment.Left);

            if (printCalculationChecks)
                columnBuilder.AddColumn().Width(10);

            columnBuilder
                .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Left)
                .AddColumn().Width(20).Duplicate(2)
                .AddColumn().Width(12)
                .AddColumn().Width(20).Duplicate(printCalculationChecks ? 2 : 1);


            ITableBuilder table;
            // Only the full-size format gets this extra 10-wide column, and it has no header cell.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
                table = columnBuilder.AddColumn().Width(10).Build().AddTopLine();
            else
                table = columnBuilder.Build().AddTopLine();

            table.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Left).Build();
            // Leaves the check column's header blank.
            if (printCalculationChecks) table.SkipCells(1);
            // T_Ed spans two columns because each row writes its arrow and its force value in
            // separate cells.
            table
                .AddCell(elementTypesLanguage.Element).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("x, m").Build()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("y, m").Build()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Ed").Append(", kN").Build()).ColumnSpan(2).Build();

            // Heads the design value column filled by DesignValue.
            if (printCalculationChecks)
                table.AddCell(pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Rd").Append(", kN").Build()).Build();

            return table.HorizontalAlignment(HorizontalAlignment.Left).AddMidLine();
        }

        private void CreateRebarAnchorageRow(Anchorage2D anchorage2D)
        {
            IAnchorage anchorage = anchorage2D.Anchorage;
            Point2D intersectionPoint2D = anchorage2D.IntersectionsPoint2D;
            // Direction is asked for with whether the shell is the start-connected element, turned
            // into the shell's plane by its quaternion and flipped for compression, so arrows
            // point the way the force acts.
            this.direction = anchorage.Direction(anchorage.StartConnectedElementGuid == anchorage2D.Shell.Element.Guid)
                .TransformToPoint2D(anchorage2D.Shell.Element.Quaternion).Scale(anchorage2D.IsTension ? +1 : -1);
            this.isOneDirection = this.direction.IsOneDirection();
            var isTwoWay = anchorage.IsTwoWay();

            // The check cell comes first so that it lands in the optional column after the storey
            // name.
            if (printCalculationChecks)
                ResistanceCheck(anchorage, anchorage2D.AnchorageForce);

            // Names longer than 14 characters keep only their first 14. Two-row anchorages span
            // both rows with the name, x, y, check, design value and drawing arrow, which leaves
            // the arrow and force columns free for the second row.
            table.AddCell(anchorage.Truss.Element.Name.Length > 14 ? anchorage.Truss.Element.Name.Substring(0, 14) : anchorage.Truss.Element.Name).RowSpan(this.isOneDirection ? 1 : 2)

                .TextAlignment(HorizontalAlignment.Left).VerticalAlignment(VerticalAlignment.Middle).Build();


            PointCells(intersectionPoint2D.X, this.isOneDirection);
            PointCells(intersectionPoint2D.Y, this.isOneDirection);

            // A one-direction, two-way anchorage gets an expand or compress symbol instead of a
            // directional arrow.
            if (this.isOneDirection && isTwoWay)
                table.AddCell(TwoWayLoadArrow(anchorage2D.IsTension)).RowSpan(1).TextAlignment(HorizontalAlignment.Right).Build();
            else
                table.AddCell(LoadArrow(anchorage2D.IsTension)).TextAlignment(HorizontalAlignment.Right).Build();

            // Two-row anchorages split the force: this row shows the x part and the second row the
            // y part; e.g. force 10 with direction (0.6, 0.8) gives 6 and 8.
            if (this.isOneDirection)
                table.AddCell(anchorage2D.AnchorageForce).TextAlignment(HorizontalAlignment.Right).Build();
            else
                table.AddCell(anchorage2D.AnchorageForce * Math.Abs(this.direction.X)).TextAlignment(HorizontalAlignment.Right).Build();

            if (printCalculationChecks)
                DesignValue(anchorage);

            // The arrow ends at the plan point times 10 plus the corner given to Create; e.g.
            // corner (100, 50) and point (2.5, 1.2) give (125, 62).
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(FluentPDF.Enum.Color.White).Build())
                    .AddArrow().ArrowTo(leftBottomCornerCoordinateSystem.X + intersectionPoint2D.X * 10, leftBottomCornerCoordinateSystem.Y + intersectionPoint2D.Y * 10).ArrowLineStartLocation(LocationRectangle.Center).Color(FluentPDF.Enum.Color.White).Build().RowSpan(this.isOneDirection ? 1 : 2).TextAlignment(HorizontalAlignment.Right).Build();

            // Second row: the up or down arrow and the absolute y component, filling the two
            // columns the first row left unspanned.
            if (!this.isOneDirection)
                table.AddCell(VerticalLoadArrow(anchorage2D.IsTension)).TextAlignment(HorizontalAlignment.Right).Build().AddCell(Math.Abs(anchorage2D.AnchorageForce * this.direction.Y)).TextAlignment(HorizontalAlignment.Right).Build();
        }

        /// <summary>
        /// Callers pass isOneDirection as the second argument, so true gives a one-row cell and
        /// false spans two.
        /// </summary>
        private void PointCells(double value, bool isTwoWay) => table.AddCell(value).RowSpan(isTwoWay ? 1 : 2).TextAlignment(HorizontalAlignment.Right).Build();

        private void ResistanceCheck(IAnchorage anchorage, double anchorageForce)
        {
            var designValue = anchorage.GetDesignTensionForce(this.buildingSelector.Loads.Get.LoadCombination().Guid);
            // The design tension force is compared even for compression rows; a value strictly
            // below the force shows the error image, an equal or larger one the approved image.
            var cell = (designValue < anchorageForce) ? InsufficientCapacity(designValue, anchorageForce) : SufficientCapacity(designValue, anchorageForce);
            table.AddCell(cell).RowSpan(this.isOneDirection ? 1 : 2).TextAlignment(HorizontalAlignment.Right).Build();
        }

        private void DesignValue(IAnchorage anchorage) => PointCells(anchorage.GetDesignTensionForce(this.buildingSelector.Loads.Get.LoadCombination().Guid), this.isOneDirection);

        private BlockElementAction SufficientCapacity(double designValue, double anchorageForce) => pdfBuilder.Add.Images().InformationImageType(InfoType.Approved).Action.
            ToolTip(DesignToolTip(designValue, anchorageForce), Fonts.Regular).Build();

        private BlockElementAction InsufficientCapacity(double designValue, double anchorageForce) => pdfBuilder.Add.Images().InformationImageType(InfoType.Error).Action.
            ToolTip(DesignToolTip(designValue, anchorageForce), Fonts.Regular).Build();

        /// <summary>
        /// Null when tooltips are off; otherwise the text reads force, then '&gt;' if the design
        /// value is smaller or '&lt;' if not, then the design value, e.g. 12 and 10 give '12 &gt;
        /// 10'.
        /// </summary>
        private string DesignToolTip(double designValue, double anchorageForce) =>
            unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false ? null : pdfBuilder.Add.Text().Append(AnchorageForceToolTip(anchorageForce)).Append(designValue < anchorageForce ? " > " : " < ").Append(designValue).GetText();

        private string AnchorageForceToolTip(double anchorageForce)
        {
            if (this.isOneDirection)
                return pdfBuilder.Add.Text(Math.Abs(anchorageForce)).GetText();

            // Two-direction rows show both components squared and then the total, so the reader
            // sees how the row force comes from its parts, e.g. 6 and 8 give 10.
            return pdfBuilder.Add.Text().Append("§(").Append(Math.Abs(anchorageForce * this.direction.X)).AppendSuperScript("2").Append(" + ")
                .Append(Math.Abs(anchorageForce * this.direction.Y)).AppendSuperScript("2").Append(")").AppendEqual()
                .Append(Math.Abs(anchorageForce)).GetText();
        }

        private IBlockElement LoadArrow(bool isTension)
        {
            // An x component under 0.01 in size counts as vertical; e.g. direction (0.005, -1)
            // gives a down arrow.
            if (Math.Abs(this.direction.X) < Math.Pow(10, -2)) //The direction is vertical
                return VerticalLoadArrow(isTension);

            return HorizontalLoadArrow(isTension);
        }

        /// <summary>
        /// Only reached when |x| is at least 0.01, so the sign of x alone picks right or left.
        /// </summary>
        private IBlockElement HorizontalLoadArrow(bool isTension) => (this.direction.X > 0 ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight() : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft()).Color(Color(isTension)).Build().Build();

        /// <summary>
        /// Positive y points up; zero or negative y points down.
        /// </summary>
        private IBlockElement VerticalLoadArrow(bool isTension) => (this.direction.Y > 0 ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp() : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown()).Color(Color(isTension)).Build().Build();

        private IBlockElement TwoWayLoadArrow(bool isTension) => (isTension ? pdfBuilder.Add.Images().FontAwesomeSolid().ExpandAlt() : pdfBuilder.Add.Images().FontAwesomeSolid().CompressAlt()).Color(Color(isTension)).Build().Build();

        /// <summary>
        /// Tension is blue and compression red, following IsTension as set in Create.
        /// </summary>
        private FluentPDF.Enum.Color Color(bool isTension) => isTension ? FluentPDF.Enum.Color.Blue : FluentPDF.Enum.Color.Red;

        /// <summary>
        /// Pairs an anchorage with the shell it meets and its plan point; Create fills
        /// AnchorageForce and IsTension afterwards.
        /// </summary>
        private class Anchorage2D
        {
            public double AnchorageForce;
            public bool IsTension;
            /// <summary>
            /// Used to find shells, the location bounding box and the building rotation.
            /// </summary>
            private readonly IBuildingSelector storeyPlaneBuilding;

            public Anchorage2D(IAnchorage anchorage, bool isStartConnectionGuid, IBuildingSelector storeyPlaneBuilding)
            {
                this.Anchorage = anchorage;
                this.storeyPlaneBuilding = storeyPlaneBuilding;

                // An empty guid or no matching physical shell mark leaves Shell and
                // IntersectionsPoint2D null, which GetOrderedAnchorages2D reads as no match for
                // this end.
                Guid connectionGuid = isStartConnectionGuid ? anchorage.StartConnectedElementGuid : anchorage.EndConnectedElementGuid;
                if (connectionGuid == Guid.Empty) return;
                Shell = storeyPlaneBuilding.Shells().GetPhysicalMarks().FirstOrDefault(x => x.Element.Guid == connectionGuid);

                if (Shell == null) return;
                this.IntersectionsPoint2D = GetRebarIntersectionPointWithShell(anchorage, Shell);
            }

            public Point2D IntersectionsPoint2D { get; }
            public IAnchorage Anchorage { get; }
            public IElementDefinition<ISlabMark> Shell { get; }

            private Point2D GetRebarIntersectionPointWithShell(IAnchorage anchorage, IElementDefinition<ICoverMark> shell)
            {
                // Using local coordinate system (element's coordinate system)
                Point2D rebarShellIntersection = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(shell);

                // No intersection with this shell gives null, so the caller can try the other end.
                if (rebarShellIntersection == null) return null;

                // The local point is mapped to global by the shell's rotation and placement, then
                // into plan by the building's rotation, and measured from the box's minimum; e.g.
                // plan (12.3, 8.1) with minimum (10, 5) gives (2.3, 3.1).
                BoundingBox2D boundingBox = storeyPlaneBuilding.Location.Get.BoundingBox2DExcludingAnchorage();

                // Using Building Coordinate System
                return rebarShellIntersection.DeepCopy().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement)
                    .TransformToPoint2D(storeyPlaneBuilding.Location.Get.Quaternion()).Subtract(boundingBox.MinimumPoint);
            }
        }
    }
}

/*
 * Writes a PDF table of shear line reactions with one row per reaction, grouped by storey, where
 * each storey name sits in a first cell spanning its rows. Create sorts the reactions and decides
 * whether the element connection column and the plastic-limit check column appear, then walks the
 * storeys. In the A4 print format it counts rows against the space left on the page; when the page
 * is full it closes the table, starts a landscape page and begins a new header table. Row content
 * comes from PdfLineLoadTable, and this class adds only the optional check cell with an approved
 * or error icon and a tooltip. The table, the current reaction and the coordinate origin are held
 * in fields set by Create, so CreateRow and the tooltip builder work only during a Create call.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Info;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Text.Regular;
using MoreLinq;
using System;
using Common.Geometry;
using Common.ExtensionMethods;
using Domain.Rotation2D.Loads;
using PrefabPrint.Print.Tables.EdgeConnections.ToolTip;
using Math = System.Math;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.Tables.Loads.LineLoads
{
    public class PdfShearReactionTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfLineLoadTable pdfLineLoadTable;
        private readonly PdfReactionLoadHeader pdfReactionLoadHeader;
        private readonly PdfSlidingZoneToolTip pdfSlidingZoneToolTip;
        /// <summary>
        /// Sorted reactions of the current Create call; AnyCheck reads this field, so it must be
        /// set before anyChecks is computed.
        /// </summary>
        private IEnumerable<ReactionShearLoad2D> shearReactions;
        /// <summary>
        /// Reaction of the row being written; it is set before each CreateRow call, and both
        /// CreateRow and ShearEdgeConnectionPlasticLimit read it instead of taking a parameter.
        /// </summary>
        private ReactionShearLoad2D setShearReaction;
        private Point2D leftBottomCornerCoordinateSystem;

        /// <summary>
        /// Replaced by a new header table at every page break, so rows always go into the table of
        /// the current page.
        /// </summary>
        private ITableBuilder table;
        private bool isElementConnectionVisible;

        public PdfShearReactionTable(
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork,
            PdfSlidingZoneToolTip pdfSlidingZoneToolTip,
            PdfLineLoadTable pdfLineLoadTable,
            PdfReactionLoadHeader pdfReactionLoadHeader
        )
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfLineLoadTable = pdfLineLoadTable;
            this.pdfReactionLoadHeader = pdfReactionLoadHeader;
            this.pdfSlidingZoneToolTip = pdfSlidingZoneToolTip;
        }

        /// <summary>
        /// Storeys are printed in the order StoreyRepository returns them; a reaction whose storey
        /// lookup matches no storey is not printed.
        /// </summary>
        public void Create(IEnumerable<ReactionShearLoad2D> inputLineLoads,
            Point2D inputLeftBottomCornerCoordinateSystem, string layerName)
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;

            shearReactions = inputLineLoads.OrderBy(x => x.GetBoundingBox2D().MinimumPoint.Y)
                .ThenBy(x => x.GetBoundingBox2D().MinimumPoint.X).ToList();

            // With empty input the method returns before any header is created, so no table
            // appears at all.
            if (!shearReactions.Any())
            {
                return;
            }

            isElementConnectionVisible = true;
            IEnumerable<IElementDefinition<ICoverMark>> coverMarkShells =
                buildingSelector.Shells().SelectAll();

            // With fewer than two shells the element connection column is left out.
            if (coverMarkShells.Count() < 2)
            {
                isElementConnectionVisible = false;
            }

            // The check column appears only when the print setting asks for calculation checks and
            // at least one reaction has an edge connection with a plastic shear limit.
            bool anyChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks() && AnyCheck();

            //table
            table = pdfReactionLoadHeader.Create(isElementConnectionVisible, true, false, true,
                anyChecks, layerName);

            bool isFirstStorey = true;
            int rowsOnPage = 0;
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                const int rowsHeader = 3;
                // The bottom margin is given in points; dividing by 72 and multiplying by 25.4
                // converts it to millimetres. For example, a cursor at 250 mm and a 56.7 pt (20
                // mm) margin give floor(230 / 6.93) = 33, minus 3 header rows = 30 rows.
                double bottomMargin = pdfBuilder.Document.GetBottomMargin() / 72f * 25.4;
                int maxRowsOnPage =
                    Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) -
                    rowsHeader;

                // A reaction belongs to the storey found from the lowest Y of its location at 3
                // decimals; within a storey, rows are ordered by rounded end-point coordinates, Y
                // before X.
                List<ReactionShearLoad2D> storeyLines = shearReactions
                    .Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(
                                    x.Location.GetBoundingBox2D().MinimumPoint.Y, 3) ==
                                storey.Guid)
                    .OrderBy(x => x.GetLineSegment().Point1.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point1.X.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.X.Round(2)).ToList();

                if (!storeyLines.Any())
                {
                    continue;
                }

                // In the paged format the storey name cell spans only the rows that still fit on
                // the current page, otherwise all rows of the storey; if the page is already full
                // this is zero or negative and no name cell is added here.
                int skipRowsFromLastPage = printFormat == PrintFormat.A4Format
                    ? Math.Min(storeyLines.Count, maxRowsOnPage - rowsOnPage)
                    : storeyLines.Count;

                if (isFirstStorey)
                {
                    isFirstStorey = false;
                }
                else
                {
                    // Every storey after the first is separated by a line across all columns.
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0);
                }

                // Header
                if (skipRowsFromLastPage > 0)
                {
                    table.AddCell(storey.Name).MaxWidth(40).RowSpan(skipRowsFromLastPage)
                        .VerticalAlignment(VerticalAlignment.Middle)
                        .Build();
                }

                int reactionLoadTotalCount = 0;

                foreach (var reactionLoad in storeyLines)
                {
                    setShearReaction = reactionLoad;

                    // rowsOnPage is not reset between storeys, so a storey that starts mid-page
                    // gets only the rows that remain on that page.
                    if (printFormat == PrintFormat.A4Format && rowsOnPage >= maxRowsOnPage)
                    {
                        //new page
                        table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Right).AddToDocumentHere();
                        pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();

                        //table
                        table = pdfReactionLoadHeader.Create(isElementConnectionVisible, true, false, true, anyChecks,
                            layerName);

                        // Header
                        maxRowsOnPage =
                            Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) -
                            rowsHeader;
                        // After a break the name cell spans the remaining rows of the storey,
                        // capped by what the new page holds; for example, with 45 rows of which 30
                        // are written and 40 fitting, the span is 15.
                        skipRowsFromLastPage = Math.Min(storeyLines.Count - reactionLoadTotalCount, maxRowsOnPage);
                        table.AddCell(storey.Name).MaxWidth(40).RowSpan(skipRowsFromLastPage)
                            .VerticalAlignment(VerticalAlignment.Middle)
                            .Build();
                        rowsOnPage = 0;
                    }

                    CreateRow(anyChecks);

                    reactionLoadTotalCount++;
                    rowsOnPage++;
                }
            }

            // Closes and places the last table once every storey has been written.
            table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Right).AddToDocumentHere();
        }

        private void CreateRow(bool anyChecks)
        {
            // Without a check column no cell is added; with one, SkipCells keeps the following
            // cells aligned when this reaction has no shear limit.
            if (anyChecks)
            {
                if (AddCheck(setShearReaction))
                {   
                    // Plastiske kraefter
                    table.AddCell(ShearEdgeConnectionPlasticLimit()).Build();
                }
                else
                {
                    table.SkipCells(1);
                }
            }

            // The element guids of all edge connections of the reaction are passed on for the
            // element connection cell.
            pdfLineLoadTable.CreateRow(table, setShearReaction, true,
                leftBottomCornerCoordinateSystem, setShearReaction.EdgeConnections.Select(x => x.GetElementGuid()).ToList(), 
                true,
                isElementConnectionVisible);
        }

        private bool AddCheck(ReactionShearLoad2D shearReaction)
        {
            // Each edge connection is looked up by its guid in the repository; the result is true
            // if any of them has a plastic shear limit.
            return shearReaction.EdgeConnections.Select(shearReactionEdgeConnection => unitOfWork.EdgeConnectionRepository.Get(shearReactionEdgeConnection.GetEdgeConnectionGuid()))
                .Any(edgeConnection => edgeConnection.PlasticLimits.HasShearLimit());
        }

        private bool AnyCheck()
        {
            return shearReactions.Any(AddCheck);
        }

        private BlockElementAction ShearEdgeConnectionPlasticLimit()
        {
            // The icon shows approval when the reaction has capacity and an error otherwise.
            IInfoImageBuilder infoImageBuilder = pdfBuilder.Add.Images()
                .InformationImageType(setShearReaction.HasCapacity() ? InfoType.Approved : InfoType.Error);

            // With tooltips turned off in the print settings, only the icon is returned.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return infoImageBuilder.Build();
            }

            // The tooltip reads V_Ed = |end value| kN/m, then < or > chosen by HasCapacity, then
            // the plastic limit; for example, an end value of -12.5 prints as 12.5 kN/m.
            IRegularTextBuilder textBuilder = pdfBuilder.Add
                .Text()
                .AppendMath("V").AppendMathSubscript("Ed").AppendEqual()
                .Append(Math.Abs(setShearReaction.GetEndValue())).Append(" kN/m")
                .Append(setShearReaction.HasCapacity() ? " < " : " > ")
                .Append(pdfSlidingZoneToolTip.PlasticLimitObject(setShearReaction.GetPlasticLimit()));

            return infoImageBuilder.Action
                .ToolTip(textBuilder.GetText(), FluentPDF.Common.Fonts.Regular)
                .Build();
        }
    }
}

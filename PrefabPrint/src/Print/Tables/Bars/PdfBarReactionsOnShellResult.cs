/*
 * Prints the bar reactions on shells as a storey-grouped PDF table. Create stores the drawing
 * origin and then reads every bar-shell result from the building selector, converts the results
 * into PointResultsShell rows, and writes a subsection heading followed by the table. In A4 format
 * the rows are cut into chunks that fit below the current cursor, and each later chunk starts a
 * new portrait page. In full-size format a single table holds all rows, and each row gets an extra
 * column whose green arrow points at the reaction's position on the drawing. Force and moment
 * components below the rounding threshold print as a single zero cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Default;
using Domain.Models.Dimension.BarShellResult;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.DataTransferObject.Enums;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;
using Document = iText.Layout.Document;
using Domain.Language.Printing;

using PrefabPrint.Items.Reactions;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Tables.Bars
{
    public class PdfBarReactionsOnShellResult
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PointResultsShellSelector pointResultsShellSelector;

        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        /// <summary>
        /// Written as a side effect by IsForceLoadOnPlane, together with moment.
        /// </summary>
        private Point2D force;
        private double moment;
        /// <summary>
        /// Set by Create before any table is built. It is read only in full-size format, as the
        /// origin for the row arrows' end points.
        /// </summary>
        private Point2D leftBottomCornerCoordinateSystem;

        public PdfBarReactionsOnShellResult(IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PointResultsShellSelector pointResultsShellSelector)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pointResultsShellSelector = pointResultsShellSelector;
        }

        /// <summary>
        /// Stores the origin first, because CreateBarReactionTable needs it while drawing arrows.
        /// </summary>
        public void Create(Point2D inputLeftBottomCornerCoordinateSystem)
        {
            leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;

            BarsOnPlane();
        }

        private void BarsOnPlane()
        {
            List<IBarShellResult> barShellResults = buildingSelector.GetReactions.GetAllBarShellResults().ToList();

            // With no results nothing is printed: no page break and no heading.
            if (!barShellResults.Any())
            {
                return;
            }

            List<PointResultsShell> barReactions2D =
                pointResultsShellSelector.Convert(barShellResults).ToList();

            // In A4 format a fresh portrait page is started before the heading, so the heading and
            // the first chunk share a page.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            }

            pdfBuilder.Add.Section(SectionType.SubSection).Text(printingLanguage.BeamReactionsOnPlane).AddToDocumentHere();

            CreatePrintFormat(barReactions2D);
        }
        
        /// <summary>
        /// Rotates the reaction into the building's local frame using the inverse of a copy of the
        /// location quaternion. It keeps the planar force (X, Y) and the Z moment in fields. It
        /// returns true only if either magnitude exceeds 10^-rounding. A null reaction returns
        /// false and leaves the fields unchanged.
        /// </summary>
        private bool IsForceLoadOnPlane(Domain.Models.Dimension.FEMResult.ILineResult reaction)
        {
            Common.Geometry.Quaternion locationQuaternion = buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse();

            Domain.Models.Dimension.FEMResult.ILineResult finiteElementResult = reaction?.Rotate(locationQuaternion);

            if (finiteElementResult is null)
            {
                return false;
            }

            force = new Point2D(finiteElementResult.Force.X, finiteElementResult.Force.Y);
            moment = finiteElementResult.Moment.Z;

            // Example: with rounding 3 the threshold is 0.001. A force of (0.0004, 0.0003) has
            // length 0.0005, so with a zero moment the result is false.
            return Math.Max(Math.Abs(force.GetLength()), Math.Abs(moment)) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding());
        }

        private void CreatePrintFormat(IList<PointResultsShell> barReactions2D)
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            switch (printFormat)
            {
                case PrintFormat.FullSizeFormat:
                {
                    CreateBarReactionTable(barReactions2D);

                    break;
                }
                case PrintFormat.A4Format:
                {
                    // The loop counter advances inside the body by the chunk size rather than in
                    // the for header.
                    int lookupCounts = barReactions2D.Count;

                    for (var i = 0; i < lookupCounts;)
                    {
                        // The first chunk goes on the page already opened by BarsOnPlane, below
                        // the heading.
                        if (0 < i)
                        {
                            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
                        }

                        // Converts the bottom margin from PDF points to millimetres (72 points and
                        // 25.4 mm per inch), so 36 pt becomes 12.7 mm.
                        var bottomMarginMilimeter = pdfBuilder.Document.GetBottomMargin() / 72 * 25.4;

                        // Divides the free height by 6.93 per row and subtracts 2 rows. Example:
                        // cursor at 250 and margin 12.7 give 237.3 / 6.93 = 34.2, which floors to
                        // 34, so 32 rows fit.
                        int maximumNumberOfRows = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - bottomMarginMilimeter) / 6.93)) - 2;
                        // Each chunk is a separate table, so a storey that spans chunks gets its
                        // own label cell in every table.
                        List<PointResultsShell> truncatedData = barReactions2D.Skip(i).Take(maximumNumberOfRows).ToList();
                        
                        CreateBarReactionTable(truncatedData);

                        i += maximumNumberOfRows;
                    }

                    break;
                }
                default:
                {
                    // Any print format other than the two handled ones is rejected.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
        
        /// <summary>
        /// Builds one table from the given rows. Storeys follow repository order. Rows whose storey
        /// GUID matches no repository storey are not printed. Coordinates are measured from the
        /// minimum of the building's 2D bounding box, which excludes anchorage.
        /// </summary>
        private void CreateBarReactionTable(IList<PointResultsShell> barReactions2D)
        {
            Point2D minimumBarPoint = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint;

            var table = TableHeaderBuilder();

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                var pointResultsShells = barReactions2D
                                            .Where(x => x.GetStoreyGuid() == storey.Guid)
                                            .ToList();

                if (!pointResultsShells.Any())
                {
                    continue;
                }

                // The storey label must span every reaction row plus the separator lines added
                // between shells.
                int storeyRowSpan = CountStoreyRowSpan(pointResultsShells);

                // The storey separator reaches one column further in full-size format, because
                // that layout has the extra arrow column. The storey cell is added right after it
                // and spans the whole group.
                table.AddLineBetween().StartIndex(0)
                    .EndIndex(unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? 10 : 9)
                    .AddCell(storey.Name)
                    .MaxWidth(40)
                    .RowSpan(storeyRowSpan)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .TextAlignment(HorizontalAlignment.Center)
                    .Build();

                PointResultsShell previousPointResultsShell = null;

                // The sort key is the shell's minimum point, so rows of the same shell share a key
                // and stay adjacent under the stable ordering.
                foreach (PointResultsShell pointResultsShell in pointResultsShells.OrderBy(x => x.Shell.GetMinimumPoint2D().Y).ThenBy(y => y.Shell.GetMinimumPoint2D().X))
                {
                    if (previousPointResultsShell != null)
                    {
                        // A separator is drawn only when the shell element changes between
                        // consecutive rows. CountStoreyRowSpan counts exactly these separators.
                        if (previousPointResultsShell.Shell.Element.Guid != pointResultsShell.Shell.Element.Guid)
                        {
                            table.AddLineBetween().StartIndex(0)
                                .EndIndex(unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? 8 : 7);
                        }
                    }

                    table.AddCell(string.Join(", ", pointResultsShell.GetConnectedBarNames()))
                        .MaxWidth(30)
                        .Build();

                    // Transforms the placement by the location quaternion, then shifts it so the
                    // bounding-box minimum becomes (0, 0).
                    Point2D point2D =
                        pointResultsShell.Force.Placement
                            .TransformToPoint2D(buildingSelector.Location.Get.Quaternion()).Subtract(minimumBarPoint);
                    
                    table.AddCell(point2D.X).Build()
                        .AddCell(point2D.Y).Build();

                    Point2D rotatedForce = pointResultsShell.Force.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion(), 3);

                    // A component below the threshold becomes one "0" cell spanning the arrow and
                    // value columns, which keeps the row's column count unchanged. Otherwise the
                    // arrow shows the sign and the value cell shows the magnitude.
                    if (Math.Abs(rotatedForce.X) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                    {
                        table.AddCell(HorizontalLoadArrow(rotatedForce.X)).Build()
                            .AddCell(Math.Abs(rotatedForce.X)).Build();
                    }
                    else
                    {
                        table.AddCell(0).ColumnSpan(2).Build();
                    }

                    if (Math.Abs(rotatedForce.Y) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                    {
                        table.AddCell(VerticalLoadArrow(rotatedForce.Y)).Build()
                            .AddCell(Math.Abs(rotatedForce.Y)).Build();
                    }
                    else
                    {
                        table.AddCell(0).ColumnSpan(2).Build();
                    }
                    
                    // The moment uses the same threshold and two-column layout as the force
                    // components.
                    double rotatedMoment = pointResultsShell.Moment.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion());

                    if (Math.Abs(rotatedMoment) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                    {
                        table.AddCell(MomentArrow(rotatedMoment)).Build()
                            .AddCell(Math.Abs(rotatedMoment)).Build();
                    }
                    else
                    {
                        table.AddCell(0).ColumnSpan(2).Build();
                    }

                    // The end point scales the local coordinates by 10 from the stored origin. For
                    // example, (2.5, 4.0) with origin (100, 50) ends at (125, 90).
                    if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
                    {
                        table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Green).Build())
                            .AddArrow()
                            .ArrowTo(leftBottomCornerCoordinateSystem.X + point2D.X * 10, leftBottomCornerCoordinateSystem.Y + point2D.Y * 10)
                            .ArrowLineStartLocation(LocationRectangle.RightMiddle)
                            .Color(Color.Green)
                            .Build()
                            .Build();
                    }

                    // Remembered so that the next row can detect a change of shell.
                    previousPointResultsShell = pointResultsShell;
                }
            }

            // The bottom line closes the table and writes it at the current document position.
            table.AddBottomLine().AddToDocumentHere();
        }

        /// <summary>
        /// Builds the column layout and the header row. Full-size format appends a 10-wide column
        /// for the arrow icon. Each force and moment header spans two columns, one for the arrow
        /// and one for the value, to match the body rows.
        /// </summary>
        private FluentPDF.Table.ITableBuilder TableHeaderBuilder()
        {
            var table = pdfBuilder.Add.Table()
                .AddColumn().Width(40)
                .AddColumn().Width(30)
                .AddColumn().Width(18).Duplicate(2).AddColumn().Width(8).AddColumn().Width(20).AddColumn().Width(8).AddColumn().Width(20).AddColumn().Width(8).AddColumn().Width(20);

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                table.AddColumn().Width(10);
            }

            return table.Build()
                .AddTopLine()
                .AddCell(pdfBuilder.Add.Text(architectureLanguage.Storey.UppercaseFirst()).TextStyle.Size(FontSize.Footnotesize).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Size(FontSize.Footnotesize).Return().Build()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("x").Append(", m").Build()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("y").Append(", m").Build()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("Q").AppendSubScript("x").Append(", kN").Build()).ColumnSpan(2).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("Q").AppendSubScript("y").Append(", kN").Build()).ColumnSpan(2).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("M").Append(", kNm").Build()).ColumnSpan(2).Build()
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddMidLine();
        }

        /// <summary>
        /// Counts the rows plus one per distinct shell minus one. For example, 5 reactions on 2
        /// shells give 5 + 2 - 1 = 6.
        /// </summary>
        private int CountStoreyRowSpan(ICollection<PointResultsShell> barReactions2D)
        {
            return barReactions2D.Count +
                   barReactions2D.Distinct(pdfBarResult => pdfBarResult.Shell.Element.Guid).Count() - 1;
        }
        
        #region Arrow 

        /// <summary>
        /// Positive X points right, and any other value points left. Callers only pass values above
        /// the threshold, so zero never reaches this method.
        /// </summary>
        private IBlockElement HorizontalLoadArrow(double forceXDirectionValue) => (forceXDirectionValue > 0)
            ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight().Build().Build()
            : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft().Build().Build();

        /// <summary>
        /// Positive Y points up; otherwise the arrow points down.
        /// </summary>
        private IBlockElement VerticalLoadArrow(double forceYDirectionValue) => (forceYDirectionValue > 0)
            ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp().Build().Build()
            : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown().Build().Build();

        /// <summary>
        /// A positive moment shows the counterclockwise icon and any other value shows the
        /// clockwise icon, both at footnote size.
        /// </summary>
        private IBlockElement MomentArrow(double momentValue) => (momentValue > 0)
            ? pdfBuilder.Add.Images().ModernUI().TransformRotateCounterclockwise().Size(FontSize.Footnotesize).Build().Build()
            : pdfBuilder.Add.Images().ModernUI().TransformRotateClockwise().Size(FontSize.Footnotesize).Build().Build();

        #endregion
    }
}

/*
 * Builds the two header rows of a PDF line-load table with FluentPDF: a column layout, a top row
 * of group titles and a row of per-column symbols. Create stores whether the load is constant and
 * which force type it is, then defines the columns, writes the top row, writes the symbol row and
 * ends with a mid line and centred alignment. Column count, top-row spans and symbol cells all
 * come from the same two inputs, the element-connection flag and ForceColumnCellSpan, so changing
 * one layout means changing all three. The table builder lives in a field that each build
 * replaces.
 */
using System;
using System.Reflection;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;

namespace PrefabPrint.Print.Tables
{
    public class PdfLineLoadHeader
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private ITableBuilder table;
        /// <summary>
        /// Both are set only by Create and read by every later step, including
        /// DefineColumnsForA4Format, which does not set them; before any Create they hold their
        /// defaults (false and the enum's default value).
        /// </summary>
        private bool isForceConstant;
        private ForceType forceType;

        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfLineLoadHeader(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Fills the header rows of a new table and returns it for the caller to keep adding rows
        /// to. The steps run in a fixed order because cells fill the defined columns left to right,
        /// so the top row must be complete before the symbol row starts.
        /// </summary>
        public ITableBuilder Create(bool inputIsForceConstant, ForceType inputForceType, string layerName,
            bool isElementConnectionVisible)
        {
            isForceConstant = inputIsForceConstant;
            forceType = inputForceType;

            // Columns must exist before any cell is added, and their widths already depend on the
            // stored isForceConstant.
            table = DefineColumns(layerName, isElementConnectionVisible);
            CreateTopHeaderRow(isElementConnectionVisible);
            CreateVariableHeaderRow(isElementConnectionVisible);

            var table1 = table
                .AddMidLine()
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center);

            return table1;
        }

        public bool IsForceConstant()
        {
            return isForceConstant;
        }

        private void CreateTopHeaderRow(bool isElementConnectionVisible)
        {
            // Example with element connection shown and a non-constant load: the leading block
            // grows to 2, so the line segments cover columns 0–1, 2–5 and 6–7.
            var coordinateCellSpan = 1;
            var forceCellSpan = 4;
            var nextColumnSpan = ForceColumnCellSpan();

            table.AddTopLine();
            // The value passed is forceCellSpan (4), which the callee uses as the column span of
            // the coordinates title, matching the four coordinate columns.
            BuilderTopHeaderText(forceCellSpan, isElementConnectionVisible);
            // Raised after the text is written so that, from here on, the leading block covers
            // both the storey column and the element column.
            if (isElementConnectionVisible) coordinateCellSpan++;

            // End indices are inclusive, hence the minus one; with the default span of 1 this
            // segment covers column 0 only.
            table
                .AddLineBetween().StartIndex(0).EndIndex(coordinateCellSpan - 1)
                .AddLineBetween();

            table
                .AddLineBetween().StartIndex(coordinateCellSpan).EndIndex(forceCellSpan + coordinateCellSpan - 1);

            // This segment starts right after the coordinate block and is one or two columns wide,
            // following ForceColumnCellSpan.
            table
                .AddLineBetween().StartIndex(forceCellSpan + coordinateCellSpan)
                .EndIndex(forceCellSpan + nextColumnSpan + coordinateCellSpan - 1);
        }

        /// <summary>
        /// Writes the top-row titles: an empty storey slot, an optional elements title, the
        /// coordinates title and one force title whose image and unit depend on forceType.
        /// </summary>
        private void BuilderTopHeaderText(int coordinateCellSpan, bool isElementConnectionVisible)
        {
            // The storey column has no title in the top row; skipping keeps the later titles over
            // the right columns.
            table.SkipCells(1);

            if (isElementConnectionVisible)
                table.AddCell(pdfBuilder
                        .Add.Text($"{elementTypesLanguage.Elements}").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Tiny)
                        .Return().Build())
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .Build();

            // Bottom alignment places this title next to the symbol row below it.
            table.AddCell(pdfBuilder
                    .Add.Text(
                        $"{geometryLanguage.Coordinates.UppercaseFirst()}, m").TextStyle.Bold()
                    .Size(FluentPDF.Enum.FontSize.Tiny).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                .ColumnSpan(coordinateCellSpan)
                .Build();

            // Only ForceY, ForceX and MomentZ add a force title here; any other type leaves the
            // force columns empty, and ForceLetter then throws when the symbol row is built.
            if (forceType == ForceType.ForceY)
            {
                // The title is a nested one-column table holding the embedded SVG image above its
                // unit text, spanning all force columns so it sits centred over one or two value
                // columns.
                table.AddCell(
                        pdfBuilder.Add.Table()
                            .AddColumn().Width(-1)
                            .DuplicateBuild(2)
                            .AddCell(
                                pdfBuilder.Add.Images().ImageFromStream().ReadStream(
                                    Assembly.GetExecutingAssembly()
                                        .GetManifestResourceStream(@"PrefabPrint.Resources.normalForce.svg"),
                                    FluentPDF.Enum.ImageType.Svg, "normalForce").Width(5).Build())
                            .Build()
                            .AddCell(
                                pdfBuilder.Add
                                    .Text("kN/m")
                                    .TextStyle.Bold().Size(FluentPDF.Enum.FontSize._7).Return().Build())
                            .Build()
                            .Build())
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }

            if (forceType == ForceType.ForceX)
            {
                table.AddCell(
                        pdfBuilder.Add.Table()
                            .AddColumn().Width(-1)
                            .DuplicateBuild(2)
                            .AddCell(
                                pdfBuilder.Add.Images().ImageFromStream().ReadStream(
                                    Assembly.GetExecutingAssembly()
                                        .GetManifestResourceStream("PrefabPrint.Resources.shearForce.svg"),
                                    FluentPDF.Enum.ImageType.Svg, "shearForce").Width(5).Build())
                            .Build()
                            .AddCell(
                                pdfBuilder.Add
                                    .Text("kN/m")
                                    .TextStyle.Bold().Size(FluentPDF.Enum.FontSize._7).Return().Build())
                            .Build()
                            .Build())
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }

            // A moment per length, so the unit is kNm/m instead of kN/m.
            if (forceType == ForceType.MomentZ)
            {
                table.AddCell(
                        pdfBuilder.Add.Table()
                            .AddColumn().Width(-1)
                            .DuplicateBuild(2)
                            .AddCell(
                                pdfBuilder.Add.Images().ImageFromStream().ReadStream(
                                    Assembly.GetExecutingAssembly()
                                        .GetManifestResourceStream(@"PrefabPrint.Resources.lineMoment.svg"),
                                    FluentPDF.Enum.ImageType.Svg, "lineMoment").Width(5).Build())
                            .Build()
                            .AddCell(
                                pdfBuilder.Add.Text("kNm/m").TextStyle.Bold().Size(FluentPDF.Enum.FontSize._7).Return()
                                    .Build())
                            .Build()
                            .Build())
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }
        }

        /// <summary>
        /// Lays out the columns in order: storey (40), optional element connection (50), the
        /// 15-wide coordinate block, one or two 25-wide force columns, and on A4 the trailing
        /// column.
        /// </summary>
        private ITableBuilder DefineColumns(string layerName, bool isElementConnectionVisible)
        {
            var tableColumnBuilder = pdfBuilder.Add.Table().AddToLayer(layerName)
                .AddColumn().Width(40).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center);

            if (isElementConnectionVisible)
                tableColumnBuilder.AddColumn().Width(50).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center);

            // The 25-wide force columns repeat ForceColumnCellSpan times, so a constant load gets
            // one value column and a varying load gets a start and an end column.
            tableColumnBuilder
                .AddColumn().Width(15)
                .Duplicate(4)
                .AddColumn().Width(25).Duplicate(ForceColumnCellSpan());

            // A4 pages get a trailing 10-wide column for the arrow that PdfLineLoadTable adds to each
            // row on A4. Neither header row puts a cell in it.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                tableColumnBuilder.AddColumn().Width(10);

            return tableColumnBuilder.Build();
        }

        /// <summary>
        /// Runs the same steps as Create but keeps the isForceConstant and forceType from the last
        /// Create call, so Create must have run first for the header to match. The A4 arrow column
        /// is still added only when the print settings report A4.
        /// </summary>
        public ITableBuilder DefineColumnsForA4Format(string layerName, bool isElementConnectionVisible)
        {
            table = DefineColumns(layerName, isElementConnectionVisible);
            CreateTopHeaderRow(isElementConnectionVisible);
            CreateVariableHeaderRow(isElementConnectionVisible);

            var table1 = table
                .AddMidLine()
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center);

            return table1;
        }

        /// <summary>
        /// Writes the symbol row: storey, optional start–end label, the four coordinates x1, y1,
        /// x2, y2, then one force symbol per force column.
        /// </summary>
        private void CreateVariableHeaderRow(bool isElementConnectionVisible)
        {
            table
                .AddCell($"{architectureLanguage.Storey}".UppercaseFirst())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .Build();

            if (isElementConnectionVisible)
            {
                table
                    .AddCell($"{geometryLanguage.Start} - {geometryLanguage.End}".UppercaseFirst())
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .Build();
            }


            // The coordinate symbols are right-aligned so they line up with the numbers in the
            // value rows below.
            table
                .AddCell(pdfBuilder
                    .Add.Text().AppendMath("x").AppendMathSubscript("1")
                    .Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()


                .AddCell(pdfBuilder
                    .Add.Text().AppendMath("y").AppendMathSubscript("1")
                    .Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()

                .AddCell(pdfBuilder
                    .Add.Text().AppendMath("x").AppendMathSubscript("2")
                    .Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()

                .AddCell(pdfBuilder
                    .Add.Text().AppendMath("y").AppendMathSubscript("2")
                    .Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build();

            // Called before the branch so an unsupported force type throws here, before any force
            // cell is added.
            var forceSymbol = ForceLetter();

            // A constant load gets one unsubscripted symbol in its single force column; otherwise
            // the start and end values are marked with subscripts 1 and 2, matching the two
            // columns from ForceColumnCellSpan.
            if (IsForceConstant())
            {
                table
                    .AddCell(pdfBuilder
                        .Add.Text().AppendMath(forceSymbol)
                        .Build())
                    .Build();
            }
            else
            {
                table
                    .AddCell(pdfBuilder
                        .Add.Text().AppendMath(forceSymbol).AppendMathSubscript("1")
                        .Build())
                    .Build()

                    .AddCell(pdfBuilder
                        .Add.Text().AppendMath(forceSymbol).AppendMathSubscript("2")
                        .Build())
                    .Build();
            }
        }

        /// <summary>
        /// The number of force value columns, shared by column definition, top-row spans and symbol
        /// cells: 1 for a constant load, 2 for start and end values.
        /// </summary>
        private int ForceColumnCellSpan()
        {
            if (IsForceConstant()) return 1;
            return 2;
        }

        /// <summary>
        /// Maps the force type to its symbol: v for ForceX, q for ForceY, m for MomentZ. Every
        /// other type throws ArgumentOutOfRangeException.
        /// </summary>
        private string ForceLetter()
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return "v";
                case ForceType.ForceY:
                    return "q";
                case ForceType.ForceZ:
                    throw new ArgumentOutOfRangeException();
                case ForceType.MomentZ:
                    return "m";
                case ForceType.MomentX:
                    throw new ArgumentOutOfRangeException();
                case ForceType.MomentY:
                    throw new ArgumentOutOfRangeException();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

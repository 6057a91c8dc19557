/*
 * Builds the two-row header of a PDF table of reaction loads, with a column layout that depends on
 * the flags passed to Create. Create stores the flags in fields first, because every later step
 * reads them. DefineColumns then sizes the columns, CreateTopHeaderRow writes the grouped titles
 * and partial rules, and CreateVariableHeaderRow writes one symbol per column. ForceColumnCellSpan
 * is used both when defining columns and when placing the top-row rules, so the force block has
 * the same width in both. The returned builder already has the header and a mid line, and is ready
 * for data rows.
 */
using System.Reflection;
using FluentPDF.File;
using FluentPDF.Table;
using Common.Language.Architecture;
using Common.Language.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using Common.ExtensionMethods;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;

namespace PrefabPrint.Print.Tables
{
    public class PdfReactionLoadHeader
    {
        /// <summary>
        /// These language objects supply the header titles: elements, coordinates, connected to and
        /// storey.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Assigned in Create from DefineColumns and then written by both header-row methods; it is
        /// null until Create runs, and each Create call replaces it.
        /// </summary>
        private ITableBuilder table;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// These flags are copied from Create's arguments and keep their last values, so another
        /// Create call on the same instance uses its own new flags.
        /// </summary>
        private bool hasNormalForce;
        private bool hasShearForce;
        private bool hasCheck;
        private bool isForceConstant;
        /// <summary>
        /// Width of the coordinate block, which must match the four x1, y1, x2, y2 cells of the
        /// second row and the span of the coordinates title.
        /// </summary>
        private const int CoordinateCellSpan = 4;

        /// <summary>
        /// Protected so derived classes can read whether the connection column is shown; only
        /// Create sets it.
        /// </summary>
        protected bool IsElementConnectionVisible;

        public PdfReactionLoadHeader(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public ITableBuilder Create(bool isElementConnectionVisible, bool inputIsForceConstant, bool inputHasNormalForce,
            bool inputHasShearForce, bool inputHasCheck, string layerName)
        {
            IsElementConnectionVisible = isElementConnectionVisible;
            isForceConstant = inputIsForceConstant;
            hasNormalForce = inputHasNormalForce;
            hasShearForce = inputHasShearForce;
            hasCheck = inputHasCheck;

            // Order matters: the columns must exist before any row is added, and the top row must
            // come before the symbol row.
            table = DefineColumns(layerName);
            CreateTopHeaderRow();
            CreateVariableHeaderRow();
            // Closes the header with a mid line and returns the same builder with centered
            // horizontal alignment for the caller's data rows.
            return table.AddMidLine().HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center);
        }

        /// <summary>
        /// Reports the flag from the latest Create call, or false before any call.
        /// </summary>
        public bool IsForceConstant()
        {
            return isForceConstant;
        }

        private void CreateTopHeaderRow()
        {
            // checkSpan ends as the index of the last column before the coordinates, since storey
            // is column 0 and the check and connection columns each add one: both shown gives 2,
            // one shown gives 1, neither gives 0.
            var checkSpan = hasCheck ? 2 : 1;

            if (!IsElementConnectionVisible)
            {
                checkSpan--;
            }

            // A constant normal force needs one column (q), while a varying one needs two (q1,
            // q2).
            var normalForceCellSpan = IsForceConstant() ? 1 : 2;
            var shearForceCellSpan = ForceColumnCellSpan();

            table.AddTopLine();
            BuilderTopHeaderText();
            // Partial rules cover columns 0..checkSpan and the four coordinate columns; with
            // checkSpan 2 these are columns 0–2 and 3–6.
            table.AddLineBetween()
                .StartIndex(0)
                .EndIndex(checkSpan)
                .AddLineBetween()
                .StartIndex(checkSpan + 1)
                .EndIndex(checkSpan + CoordinateCellSpan);

            if (hasNormalForce)
            {
                table.AddLineBetween()
                    .StartIndex(checkSpan + CoordinateCellSpan + 1)
                    .EndIndex(checkSpan + CoordinateCellSpan + normalForceCellSpan);
            }

            if (hasShearForce)
            {
                // Start and end are the same index, the last force column, because shear has one
                // column after any normal force columns. For example, with checkSpan 2 and a
                // varying normal force plus shear, the span is 3, so the rule sits at column 9,
                // after q1 at 7 and q2 at 8.
                table.AddLineBetween()
                    .StartIndex(checkSpan + CoordinateCellSpan + shearForceCellSpan)
                    .EndIndex(checkSpan + CoordinateCellSpan + shearForceCellSpan);
            }
        }

        private void BuilderTopHeaderText()
        {
            // Counts the columns that the Elements title must cover: the connection column and the
            // check column.
            var elementColumnSpan = 0;

            if (IsElementConnectionVisible)
            {
                elementColumnSpan++;
            }

            if (hasCheck)
            {
                elementColumnSpan++;
            }


            // Leaves the storey column untitled in this row.
            table.SkipCells(1);

            if (elementColumnSpan > 0)
            {
                // When the connection column is shown, the title spans it and any check column;
                // otherwise only the check column exists and it is left empty.
                if (IsElementConnectionVisible)
                {
                    table.AddCell(pdfBuilder
                            .Add.Text(elementTypesLanguage.Elements)
                            .TextStyle.Bold()
                            .Size(FluentPDF.Enum.FontSize.Normalsize)
                            .Return()
                            .Build())
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                        .ColumnSpan(elementColumnSpan)
                        .Build();
                }
                else
                {
                    table.SkipCells(1);
                }
            }

            // Bottom alignment places the coordinates title directly above the x and y symbols of
            // the next row.
            table.AddCell(pdfBuilder.Add
                    .Text($"{geometryLanguage.Coordinates.UppercaseFirst()}, m").TextStyle.Bold()
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                .ColumnSpan(CoordinateCellSpan)
                .Build();

            if (hasNormalForce)
            {
                // Each force title is a nested two-column table holding an SVG icon, read from
                // this assembly's embedded resources by name, and the unit. Its span here matches
                // the q cell or the q1 and q2 cells below.
                table.AddCell(
                        pdfBuilder.Add.Table().AddColumn().Width(-1)
                            .DuplicateBuild(2)
                            .AddCell(pdfBuilder.Add.Images().ImageFromStream()
                                .ReadStream(
                                    Assembly.GetExecutingAssembly()
                                        .GetManifestResourceStream(
                                            "PrefabPrint.Resources.normalForce.svg"),
                                    FluentPDF.Enum.ImageType.Svg, "normalForce")
                                .Width(5).Build())
                            .Build()
                            .AddCell(pdfBuilder.Add
                                .Text("kN/m").TextStyle.Bold().Return().Build())
                            .Build()
                            .Build())
                    .ColumnSpan(IsForceConstant() ? 1 : 2)
                    .Build();
            }

            if (hasShearForce)
            {
                // Shear keeps the default span of one column, matching its single v cell.
                table.AddCell(
                        pdfBuilder.Add.Table().AddColumn().Width(-1)
                            .DuplicateBuild(2)
                            .AddCell(pdfBuilder.Add.Images().ImageFromStream()
                                .ReadStream(
                                    Assembly.GetExecutingAssembly()
                                        .GetManifestResourceStream(
                                            "PrefabPrint.Resources.shearForce.svg"),
                                    FluentPDF.Enum.ImageType.Svg, "shearForce")
                                .Width(5).Build())
                            .Build()
                            .AddCell(pdfBuilder.Add
                                .Text("kN/m").TextStyle.Bold().Return().Build())
                            .Build()
                            .Build())
                    .Build();
            }
        }

        private ITableBuilder DefineColumns(string layerName)
        {
            // The table is placed on the named layer.
            var columnBuilder = pdfBuilder.Add.Table().AddToLayer(layerName);

            // Column 0 holds the storey.
            columnBuilder.AddColumn().Width(40).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center);

            if (hasCheck)
            {
                columnBuilder.AddColumn().Width(10);
            }

            if (IsElementConnectionVisible)
            {
                columnBuilder.AddColumn().Width(50).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center);
            }

            // Coordinate columns are 15 wide, followed by the force columns at 25 wide, with their
            // count taken from ForceColumnCellSpan.
            var definedForceColumns = columnBuilder.AddColumn()
                .Width(15)
                .Duplicate(CoordinateCellSpan).AddColumn()
                .Width(25)
                .Duplicate(ForceColumnCellSpan());

            // The A4 print format adds a trailing 10-wide column that neither header row fills.
            return unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format
                ? definedForceColumns.AddColumn().Width(10).Build()
                : definedForceColumns.Build();
        }

        private void CreateVariableHeaderRow()
        {
            // Cells in this row follow the column order set in DefineColumns.
            table.NewRow();
            table.AddCell(architectureLanguage.Storey.UppercaseFirst())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .Build();

            if (hasCheck)
            {
                // The check column stays empty so that the later cells stay in their columns.
                table.SkipCells(1);
            }

            if (IsElementConnectionVisible)
            {
                table.AddCell(printingLanguage.ConnectedTo)
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .Build();
            }

            // The four coordinate symbols are right-aligned, unlike the centered titles above
            // them.
            table.AddCell(pdfBuilder.Add.Text().AppendMath("x").AppendMathSubscript("1").Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("y").AppendMathSubscript("1").Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("x").AppendMathSubscript("2").Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("y").AppendMathSubscript("2").Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build();

            if (hasNormalForce)
            {
                if (IsForceConstant())
                {
                    table.AddCell(pdfBuilder.Add.Text().AppendMath("q").Build())
                        .Build();
                }
                else
                {
                    table.AddCell(pdfBuilder.Add.Text().AppendMath("q").AppendMathSubscript("1").Build())
                        .Build()
                        .AddCell(pdfBuilder.Add.Text().AppendMath("q").AppendMathSubscript("2").Build())
                        .Build();
                }
            }

            if (hasShearForce)
            {
                table.AddCell(pdfBuilder.Add.Text().AppendMath("v").Build())
                    .Build();
            }
        }

        /// <summary>
        /// Counts the force columns as one per normal force symbol plus one for shear. For example,
        /// a varying normal force with shear gives 2+1=3, a constant one with shear gives 1+1=2,
        /// shear alone gives 1, and a varying normal force alone gives 2.
        /// </summary>
        private int ForceColumnCellSpan()
        {
            var normalForceCellSpan = 2;
            if (IsForceConstant() || (!hasNormalForce && hasShearForce))
            {
                normalForceCellSpan = 1;
            }

            if (hasNormalForce && hasShearForce)
            {
                normalForceCellSpan++;
            }

            return normalForceCellSpan;
        }
    }
}

/*
 * Builds one "sum of forces" table for a single load combination. It lists the applied loads, the
 * point support reactions and the line support reactions as rows, then a total row and a row
 * comparing the loads with that total in percent. The last row ends with an approved or error
 * icon. CreateTable sets up the shared table field before any helper runs, and the helpers then
 * append cells in the order they are called. Each row fills eight cells: a label, six force and
 * moment components, and a trailing status cell.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.EquilibriumPdf;
using Domain.Models.Dimension.Loads;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables
{
    public class LoadCombinationEquilibriumSum
    {
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly Domain.Language.EquilibriumPdf.EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();

        /// <summary>
        /// Holds the table being built. It is replaced on each CreateTable call and is only valid
        /// while that call runs.
        /// </summary>
        private ITableBuilder table;

        public LoadCombinationEquilibriumSum(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateTable(ILoadCombinationManager loadCombinationManager, Guid loadCombinationGuid, Forces3D loads, Forces3D pointSupports, Forces3D lineSupports)
        {
            pdfBuilder.Add.Section(SectionType.SubSection).Text(equilibriumPdfLanguage.SumForces).AddToDocumentHere();
            table = DefineColumns();
            BuilderTopHeaderText();
            // Draws separator lines under the two header groups: one over columns 1 to 3 for
            // forces and one over columns 4 to 6 for moments.
            table.AddLineBetween().StartIndex(1).EndIndex(3).AddLineBetween().StartIndex(4).EndIndex(6);
            CreateVariableHeaderRow();
            // A row appears only when its group has a nonzero component. Each label cell is added
            // here, and AddForceRow adds the rest of the row.
            if (loads.AnyForce())
            {
                table.AddCell(mechanicsLanguage.LoadCases.UppercaseFirst()).Build();
                AddForceRow(loads);
            }

            if (pointSupports.AnyForce())
            {
                table.AddCell(mechanicsLanguage.PointSupports.UppercaseFirst()).Build();
                AddForceRow(pointSupports);
            }

            if (lineSupports.AnyForce())
            {
                table.AddCell(mechanicsLanguage.LineSupports.UppercaseFirst()).Build();
                AddForceRow(lineSupports);
            }

            // The total always adds all three groups, including groups whose row was left out
            // above.
            var completeForces = new Forces3D().Add(loads).Add(pointSupports).Add(lineSupports);

            table.AddTopLine().AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(CheckForApproximation(completeForces.Force.X)).Build()
                .AddCell(CheckForApproximation(completeForces.Force.Y)).Build()
                .AddCell(CheckForApproximation(completeForces.Force.Z)).Build()
                .AddCell(CheckForApproximation(completeForces.Moment.X)).Build()
                .AddCell(CheckForApproximation(completeForces.Moment.Y)).Build()
                .AddCell(CheckForApproximation(completeForces.Moment.Z)).Build()
                .AddLineBetween().StartIndex(1).EndIndex(7).SkipCells(8)
                .AddLineBetween().StartIndex(1).EndIndex(7);

            // The loads are deep-copied so that zeroing and rounding do not change the caller's
            // object. The copy's values under the 0.5 threshold are zeroed and rounded to three
            // decimals, then compared with the total rounded to three decimals. Scaling by 100
            // turns the ratio into a percentage.
            var errorInPercentage_fx = loads.Force.DeepCopy().SmallValuesToZero(0.5).Round(3).PercentDifference(completeForces.Force.Round(3))
                .Scale(100);
            var errorInPercentage_mx = loads.Moment.DeepCopy().SmallValuesToZero(0.5).Round(3).PercentDifference(completeForces.Moment.Round(3))
                .Scale(100);
            table.AddCell(equilibriumPdfLanguage.ErrorInPercentage).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(CheckForApproximation(errorInPercentage_fx.X)).Build()
                .AddCell(CheckForApproximation(errorInPercentage_fx.Y)).Build()
                .AddCell(CheckForApproximation(errorInPercentage_fx.Z)).Build()
                .AddCell(CheckForApproximation(errorInPercentage_mx.X)).Build()
                .AddCell(CheckForApproximation(errorInPercentage_mx.Y)).Build()
                .AddCell(CheckForApproximation(errorInPercentage_mx.Z)).Build()
                .AddCell(pdfBuilder.Add.Images()
                    .InformationImageType(loadCombinationManager.IsLoadCombinationsInEquilibrium()[loadCombinationGuid]
                        ? InfoType.Approved
                        : InfoType.Error)
                    .Build())
                .Build();
            table.HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }

        /// <summary>
        /// Formats a number as cell text and appends a marker and a zero for small values that do
        /// not round away. For example, 0.3 rounds to 0.30, which is at least 0.01 and below 1, so
        /// it gets the suffix. 0.004 rounds to 0.00 and gets none, and 1.5 is at least 1 and gets
        /// none.
        /// </summary>
        private string CheckForApproximation(double value)
        {
            var textBuilder = pdfBuilder.Add.Text(value);
            if (Math.Abs(Math.Round(value, 2)) >= 0.01 && Math.Abs(value) < 1) textBuilder.Append("¶").Append(0d);
            return textBuilder.GetText();
        }

       

        /// <summary>
        /// The caller adds the label cell first. The six components follow, and the status column
        /// is skipped so the next row starts at column 0.
        /// </summary>
        private void AddForceRow(Forces3D forces3D)
        {
            table.AddCell(forces3D.Force.X).Build()
                .AddCell(forces3D.Force.Y).Build()
                .AddCell(forces3D.Force.Z).Build()
                .AddCell(forces3D.Moment.X).Build()
                .AddCell(forces3D.Moment.Y).Build()
                .AddCell(forces3D.Moment.Z).Build()
                .SkipCells(1);
        }

        /// <summary>
        /// One 50-wide centered label column is followed by 25-wide value columns and a final
        /// 10-wide column for the status icon.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(25).Duplicate(6)
                .AddColumn().Width(10)
                .Build();
        }


        /// <summary>
        /// Column titles are typeset as math symbols with subscripts. The bottom line closes the
        /// header block.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table.AddCell(defaultLanguage.Type.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("F").AppendMathSubscript("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("F").AppendMathSubscript("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("F").AppendMathSubscript("z").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z").GetText()).Build()
                .SkipCells(1)
                .AddBottomLine();
        }
        /// <summary>
        /// The label column is left empty, the force title spans the three force columns in kN, and
        /// the moment title spans the three moment columns in kNm. The status column is left empty,
        /// so the header matches the eight cells of each data row.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table.AddTopLine().SkipCells(1)
                .AddCell(
                        pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + ", kN").TextStyle.Bold()
                            .Size(FontSize.large).Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3).Build()
                .AddCell(
                        pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + ", kNm").TextStyle.Bold()
                            .Size(FontSize.large).Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3).Build().SkipCells(1);
        }
    }
}

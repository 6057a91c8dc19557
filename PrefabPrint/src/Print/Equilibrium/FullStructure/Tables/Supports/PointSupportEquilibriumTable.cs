/*
 * Writes the point support reaction table for one load combination and returns the summed
 * reactions as a Forces3D. CreateTable fetches the results, resets the running sums, then builds
 * the table in a fixed order: column layout, grouped top header, group separators, symbol header
 * row, one row per support and a closing sum row. The sums and the table under construction live
 * in fields that AddRows fills. The builder calls must therefore run in that order, and each
 * CreateTable call starts from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.Supports
{
    public class PointSupportEquilibriumTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        
        /// <summary>
        /// These are running totals of force and moment over the rows written. Reset zeroes them at
        /// the start of each table, so one instance can be used for several load combinations.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;
        /// <summary>
        /// This is the table being built: it is set by DefineColumns in CreateTable and then used
        /// by the header and row methods.
        /// </summary>
        private ITableBuilder table;



        public PointSupportEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public Forces3D CreateTable(Guid loadCombinationGuid)
        {
            // Results whose force magnitude is 0.01 or less are dropped, so they appear neither in
            // the table nor in the returned sums; for example, a force of (0.005, 0, 0) is left
            // out.
            var pointSupportResults = unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombinationGuid).Where(x => 0.01 < x.Force.GetLength()).ToList();

            // With no results left, no section or table is written, and the caller gets a new
            // Forces3D instead of sums.
            if (!pointSupportResults.Any())
            {
                return new Forces3D();
            }

            Reset();
            pdfBuilder.Add.Section(SectionType.SubSection).Text(mechanicsLanguage.PointSupports.UppercaseFirst()).AddToDocumentHere();
            table = DefineColumns();

            BuilderTopHeaderText();

            // The column indices are 0 for the name, 1-3 for placement, 4 for the resultant, 5-7
            // for forces and 8-10 for moments; these lines mark the spans under the grouped top
            // header cells.
            table.AddLineBetween().StartIndex(1).EndIndex(3).AddLineBetween().StartIndex(4).EndIndex(4).AddLineBetween().StartIndex(5).EndIndex(7).AddLineBetween().StartIndex(8).EndIndex(10);
            CreateVariableHeaderRow();
            AddRows(pointSupportResults);
            table.HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center).AddToDocumentHere();

            return new Forces3D(sumForce, sumMoment);
        }

        /// <summary>
        /// Must run before AddRows, because AddRows only adds to the sums.
        /// </summary>
        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }

        private void AddRows(IEnumerable<IPointSupportResult> pointSupportResults)
        {
            foreach (var pointSupportResult in pointSupportResults)
            {
                var pointSupport = unitOfWork.PointSupportRepository.Get(pointSupportResult.SupportGuid);
                // The moment about the origin is the cross product of the support position and its
                // force, taken on a deep copy of the position rather than on the stored instance.
                // A support at (2, 0, 0) with force (0, 0, -10) gives (0, 20, 0).
                var momentForce = pointSupport.Position.DeepCopy().CrossProduct(pointSupportResult.Force);

                table.AddCell(pointSupport.Name).Build()
                    .AddCell(pointSupport.Position.X).Build()
                    .AddCell(pointSupport.Position.Y).Build()
                    .AddCell(pointSupport.Position.Z).Build()
                    .AddCell(pointSupportResult.Force.GetLength()).Build()
                    .AddCell(pointSupportResult.Force.X).Build()
                    .AddCell(pointSupportResult.Force.Y).Build()
                    .AddCell(pointSupportResult.Force.Z).Build()
                    .AddCell(momentForce.X).Build()
                    .AddCell(momentForce.Y).Build()
                    .AddCell(momentForce.Z).Build();

                // Both sums are built from the same rows that were printed, so the sum row matches
                // the table above it.
                sumForce.Add(pointSupportResult.Force);
                sumMoment.Add(momentForce);
            }

            // In the sum row, the name and three placement cells are skipped, and the resultant
            // column shows only the Σ= label, because the lengths of separate forces do not add up
            // to the length of their sum. The six remaining cells hold the summed force and moment
            // components.
            table
                .AddTopLine().SkipCells(4).AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build().AddCell(sumForce.X).TextAlignment(HorizontalAlignment.Left)
                .Build().AddCell(sumForce.Y).TextAlignment(HorizontalAlignment.Left).Build().AddCell(sumForce.Z).TextAlignment(HorizontalAlignment.Left).Build().AddCell(sumMoment.X).TextAlignment(HorizontalAlignment.Left)
                .Build().AddCell(sumMoment.Y).TextAlignment(HorizontalAlignment.Left).Build().AddCell(sumMoment.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddLineBetween().StartIndex(5).EndIndex(7).AddLineBetween().StartIndex(8).EndIndex(10).SkipCells(10)
                .AddLineBetween().StartIndex(5).EndIndex(7).AddLineBetween().StartIndex(8).EndIndex(10);
        }

        /// <summary>
        /// Eleven columns in total: the name, three coordinates, the resultant, and six force and
        /// moment components. The header rows and the sum row each fill exactly these eleven.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(25)
                .Duplicate(3) // x y z
                .AddColumn().Width(30)
                .AddColumn().Width(25)
                .DuplicateBuild(6); // Qx Qy Qz Mx My Mz
        }

        /// <summary>
        /// One symbol per column under the group headings; the resultant cell wraps its symbol in
        /// bars to mark a magnitude, and the bottom line separates the header from the data rows.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table
                .AddCell(defaultLanguage.Name.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("|").AppendMath("Q").AppendMathSubscript("Ed").Append("|").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ed").GetText()).Build()
                .AddBottomLine();
        }

        /// <summary>
        /// The top header skips the name column and then spans 3, 1, 3 and 3 columns, covering the
        /// other ten; units are m for placement, kN for forces and kNm for moments.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table
                .AddTopLine().SkipCells(1)
                .AddCell(
                        pdfBuilder.Add.Text(geometryLanguage.Placement.UppercaseFirst() + ", m").TextStyle.Bold().Size(FontSize.Scriptsize).Return()
                            .Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Resultant.UppercaseFirst() + ", kN").TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + ", kN").TextStyle.Bold().Size(FontSize.Scriptsize).Return().Build())
                .VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build()
                .AddCell(
                        pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + ", kNm").TextStyle.Bold().Size(FontSize.Scriptsize).Return()
                            .Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build();
        }
    }
}

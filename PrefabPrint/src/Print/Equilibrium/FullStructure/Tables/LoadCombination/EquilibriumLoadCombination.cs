/*
 * For each calculated load combination, adds a PDF page with a table of the scaled self-weight,
 * point-load and line-load resultants of its load cases, then a sum row, the support tables and an
 * equilibrium summary. AddLoadCombinationsEquilibriumCheck is the entry point; it calls
 * ReadResults first to cache the line support results, which both the page-height estimate and the
 * line support table read. For each combination it resets the running sums, sizes the page from
 * row counts, writes the headers, and lets each Add* method append one row to the shared table
 * field while adding into the sums. The table must exist before the Add* methods run, and the sums
 * must be complete before the sum row and the summary table are written.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.ActionsOnStructures;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Support;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Equilibrium.FullStructure.Tables.Supports;
using PrefabPrint.Services.Loads.LoadCombination;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.LoadCombination
{
    public class EquilibriumLoadCombination
    {
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage =
            new ActionsOnStructuresLanguage();

        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly ILoadCombinationManager loadCombinationManager;
        private readonly PointSupportEquilibriumTable pointSupportEquilibriumTable;
        private readonly LineSupportEquilibriumTable lineSupportEquilibriumTable;
        private readonly LoadCombinationEquilibriumSum loadCombinationEquilibriumSum;
        private readonly PointLoadCaseService pointLoadCaseService;
        private readonly LineLoadCaseService lineLoadCaseService;
        /// <summary>
        /// The table being filled for the current combination; it is replaced for every
        /// combination, and the header methods and Add* methods all write into it.
        /// </summary>
        private FluentPDF.Table.ITableBuilder table;
        /// <summary>
        /// Running totals of applied force and moment for the current combination, built up through
        /// Add by the three Add* methods.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;
        /// <summary>
        /// Filled by ReadResults and stays null until then, so LineSupportHeight and the line
        /// support table depend on ReadResults having run in the same call.
        /// </summary>
        private System.Collections.Generic.List<IDimensionResult> lineSupportResults;

        public EquilibriumLoadCombination
        (IPdfBuilder pdfBuilder,
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            ILoadCombinationManager loadCombinationManager,
            PointSupportEquilibriumTable pointSupportEquilibriumTable,
            LineSupportEquilibriumTable lineSupportEquilibriumTable,
            LoadCombinationEquilibriumSum loadCombinationEquilibriumSum,
            PointLoadCaseService pointLoadCaseService,
            LineLoadCaseService lineLoadCaseService)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.loadCombinationManager = loadCombinationManager;
            this.pointSupportEquilibriumTable = pointSupportEquilibriumTable;
            this.lineSupportEquilibriumTable = lineSupportEquilibriumTable;
            this.loadCombinationEquilibriumSum = loadCombinationEquilibriumSum;
            this.pointLoadCaseService = pointLoadCaseService;
            this.lineLoadCaseService = lineLoadCaseService;
        }

        /// <summary>
        /// force is the unscaled resultant used for self-weight rows; AddWeight multiplies it by
        /// the coefficient of each self-weight load case.
        /// </summary>
        public void AddLoadCombinationsEquilibriumCheck(Forces3D force)
        {
            // Must come before the loop because GetPageHeight reaches LineSupportHeight, which
            // reads lineSupportResults.
            ReadResults();
            // Once set to true after the first combination, the "load combinations" subsection
            // heading, which carries the LoadCombinationControl reference, is not written again.
            bool first = false;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                // New instances per combination, so totals from one combination never leak into
                // the next sum row or summary.
                sumForce = new Point3D();
                sumMoment = new Point3D();

                // The height must be known when the page is added, before any of its content
                // exists, so it is estimated from the same row counts the tables will produce.
                pdfBuilder.Add.Page().OtherPageSize().Width(450).Height(GetPageHeight(loadCombination.Guid));
                //Section Combinations
                // Data table x,y,z,Mx,My,Mz
                if (!first)
                {
                    pdfBuilder.Add.Section(SectionType.SubSection).Text(mechanicsLanguage.LoadCombinations.UppercaseFirst())
                        .ReferenceForThis("LoadCombinationControl").AddToDocumentHere();
                    first = true;
                }

                // The heading links to the anchor named by the combination Guid and defines its
                // own Control{Guid} anchor for links back to this page.
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(loadCombination.Name)
                    .Action.ReferenceTo(loadCombination.Guid.ToString()).ReferenceForThis($"Control{loadCombination.Guid}").AddToDocumentHere();

                //Section Load Cases
                pdfBuilder.Add.Section(SectionType.Sub3Section).Text(mechanicsLanguage.LoadCases.UppercaseFirst()).AddToDocumentHere();
                table = DefineColumns();
                // first header row
                BuilderTopHeaderText();

                // Columns are 0-based: 0 load case, 1 load type, 2 factor, 3–5 force components,
                // 6–8 moment components, so these lines set off the factor and the force and
                // moment groups.
                table.AddLineBetween().StartIndex(2).EndIndex(2).AddLineBetween().StartIndex(3).EndIndex(5)
                    .AddLineBetween().StartIndex(6).EndIndex(8);
                // second header row
                CreateVariableHeaderRow();

                // Zero coefficients are skipped; LoadCombinationLoadCaseHeight uses the same
                // filter, so the estimated height and the rows actually drawn stay in step.
                foreach (var loadCombinationLoadCase in unitOfWork.LoadCombinationLoadCaseRepository
                    .GetAllLoadCasesInLoadCombination(loadCombination.Guid).Where(x => 0d < Math.Abs(x.Coefficient)))
                {
                    // A load case can yield up to three rows (self-weight, point loads, line
                    // loads); each method returns without a row or a sum change when its loads are
                    // absent.
                    AddWeight(loadCombinationLoadCase, force);
                    AddPointLoads(loadCombinationLoadCase);
                    AddLineLoads(loadCombinationLoadCase);
                }

                // The sum row leaves the two text columns empty, puts "Σ=" in the factor column
                // and the six totals under their components, repeating the column-group separators
                // of the header.
                table.AddBottomLine().SkipCells(2).AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                    .AddCell(sumForce.X).Build()
                    .AddCell(sumForce.Y).Build()
                    .AddCell(sumForce.Z).Build()
                    .AddCell(sumMoment.X).Build()
                    .AddCell(sumMoment.Y).Build()
                    .AddCell(sumMoment.Z).Build().AddLineBetween().StartIndex(3).EndIndex(5).AddLineBetween().StartIndex(6)
                    .EndIndex(8).SkipCells(9).AddLineBetween().StartIndex(3).EndIndex(5).AddLineBetween().StartIndex(6)
                    .EndIndex(8);

                table.HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();

                // The point support table is read by combination Guid, while the line support
                // table gets the cached results filtered to this combination.
                var ForcePointSupport = pointSupportEquilibriumTable.CreateTable(loadCombination.Guid);
                var ForceLineSupport =
                    lineSupportEquilibriumTable.CreateTable(lineSupportResults
                        .Where(x => x.LoadCombinationGuid == loadCombination.Guid).ToList());
                // The summary receives the applied load totals packed as Forces3D together with
                // both support tables.
                loadCombinationEquilibriumSum.CreateTable(loadCombinationManager, loadCombination.Guid,
                    new Forces3D(sumForce, sumMoment), ForcePointSupport, ForceLineSupport);
            }
        }

        /// <summary>
        /// A fixed 173 plus three section heights. Example: two load cases with non-zero
        /// coefficients, the first with self-weight and point loads and the second with only line
        /// loads, give 3 rows → 38 + 3·6.930 = 58.79; no loaded point supports give 0; line results
        /// totalling 4 give 38 + 4·8.175 = 70.7; the page is 173 + 58.79 + 0 + 70.7 = 302.49.
        /// </summary>
        private double GetPageHeight(Guid loadCombinationGuid)
        {
            return 173 + LoadCombinationLoadCaseHeight(loadCombinationGuid) +
                   PointSupportHeight(loadCombinationGuid) +
                   LineSupportHeight(loadCombinationGuid);
        }

        /// <summary>
        /// Counts rows with the same conditions AddWeight, AddPointLoads and AddLineLoads use to
        /// decide whether to draw, one row per condition met; if those conditions change, this
        /// count must change with them.
        /// </summary>
        private double LoadCombinationLoadCaseHeight(Guid loadCombinationGuid)
        {
            var allLoadCaseInLoadCombination =
                unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid);

            int index = 0;

            foreach (var loadCombinationLoadCase in allLoadCaseInLoadCombination.Where(x => 0d < Math.Abs(x.Coefficient)))
            {
                if (unitOfWork.PointLoadRepository.GetForcesInLoadCase(loadCombinationLoadCase.LoadCase).Any() ||
                    unitOfWork.CoverPointLoadRepository.GetForcesInLoadCase(loadCombinationLoadCase.LoadCase).Any())
                {
                    index++;
                }

                if (unitOfWork.LineLoadRepository.GetForcesInLoadCase(loadCombinationLoadCase.LoadCase).Any() ||
                    unitOfWork.CoverLineLoadRepository.GetForcesInLoadCase(loadCombinationLoadCase.LoadCase).Any())
                {
                    index++;
                }

                if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                {
                    index++;
                }
            }

            // 38 allows for the section header rows and 6.930 for each load row; with no rows the
            // section still reserves 38.
            return 38 + 6.930 * index;
        }

        private double PointSupportHeight(Guid loadCombinationGuid)
        {
            // Only results where AnyLoad is true count as rows; with none the whole section adds
            // no height.
            int count = unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombinationGuid)
                .Count(x => x.AnyLoad());

            return count < 1 ? 0 : 38 + 6.930 * count;
        }

        private double LineSupportHeight(Guid loadCombinationGuid)
        {
            // Each cached result can yield several rows through ResultCount, and line support rows
            // are taken as 8.175 high instead of 6.930.
            int count = lineSupportResults.Where(x => x.LoadCombinationGuid == loadCombinationGuid)
                .Sum(x => x.ResultCount());

            return count < 1 ? 0 : 38 + 8.175 * count;
        }

        /// <summary>
        /// Works on copies of force so the argument, reused for every self-weight row in every
        /// combination, stays unscaled. Example: force (0, 0, −100) with coefficient 1.35 gives a
        /// row and a sum contribution of (0, 0, −135).
        /// </summary>
        private void AddWeight(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase, Forces3D force)
        {
            Domain.Models.Dimension.LoadCase.ILoadCase loadCase =
                unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase);

            if (!loadCase.SelfWeight)
            {
                return;
            }

            var tempForce = force.Force.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);
            var tempMoment = force.Moment.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);

            sumForce.Add(tempForce);
            sumMoment.Add(tempMoment);

            // The row is built as an inner table with the same columns and no padding, then placed
            // in the outer table as one cell spanning all nine columns so the whole row carries a
            // single link.
            FluentPDF.Table.ITableBuilder build = DefineColumns().SetPadding(0).SetMargin(0);

            build
                .AddCell(loadCase.Name.AbbreviationLongString(30)).Build()
                .AddCell(actionsOnStructuresLanguage.SelfWeight.UppercaseFirst()).Build()
                .AddCell(loadCombinationLoadCase.Coefficient).Build()
                .AddCell(tempForce.X).Build()
                .AddCell(tempForce.Y).Build()
                .AddCell(tempForce.Z).Build()
                .AddCell(tempMoment.X).Build()
                .AddCell(tempMoment.Y).Build()
                .AddCell(tempMoment.Z).Build();

            table.AddCell(build.Build()).SetMargin(0).SetPadding(0).Action.ReferenceTo("weightEquilibrium")
                .ColumnSpan(9).Build();
        }

        /// <summary>
        /// Draws a row when the load case has ordinary or cover point loads; the resultant comes
        /// from pointLoadCaseService, is scaled by the coefficient, added to the sums and linked to
        /// the PointLoad{Guid} anchor.
        /// </summary>
        private void AddPointLoads(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            Guid loadCase = loadCombinationLoadCase.LoadCase;

            if (!unitOfWork.PointLoadRepository.GetForcesInLoadCase(loadCase).Any() &&
                !unitOfWork.CoverPointLoadRepository.GetForcesInLoadCase(loadCase).Any())
            {
                return;
            }

            var tempForce = pointLoadCaseService.GetLoadCaseForces(loadCase)
                .Scale(loadCombinationLoadCase.Coefficient);

            sumForce.Add(tempForce.Force);
            sumMoment.Add(tempForce.Moment);

            FluentPDF.Table.ITableBuilder build = DefineColumns().SetPadding(0).SetMargin(0);

            build
                .AddCell(unitOfWork.LoadCaseRepository.Get(loadCase).Name.AbbreviationLongString(30)).Build()
                .AddCell(mechanicsLanguage.PointLoads.UppercaseFirst()).Build()
                .AddCell(loadCombinationLoadCase.Coefficient).Build()
                .AddCell(tempForce.Force.X).Build()
                .AddCell(tempForce.Force.Y).Build()
                .AddCell(tempForce.Force.Z).Build()
                .AddCell(tempForce.Moment.X).Build()
                .AddCell(tempForce.Moment.Y).Build()
                .AddCell(tempForce.Moment.Z).Build();

            table.AddCell(build.Build()).SetMargin(0).SetPadding(0)
                .Action.ReferenceTo($"PointLoad{loadCombinationLoadCase.LoadCase}").ColumnSpan(9).Build();
        }

        /// <summary>
        /// Mirrors AddPointLoads for ordinary and cover line loads, using lineLoadCaseService and
        /// linking to the LineLoad{Guid} anchor.
        /// </summary>
        private void AddLineLoads(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            Guid loadCase = loadCombinationLoadCase.LoadCase;

            if (!unitOfWork.LineLoadRepository.GetForcesInLoadCase(loadCase).Any() &&
                !unitOfWork.CoverLineLoadRepository.GetForcesInLoadCase(loadCase).Any())
            {
                return;
            }

            var tempForce = lineLoadCaseService.GetLoadCaseForces(loadCase)
                .Scale(loadCombinationLoadCase.Coefficient);

            sumForce.Add(tempForce.Force);
            sumMoment.Add(tempForce.Moment);

            FluentPDF.Table.ITableBuilder build = DefineColumns().SetPadding(0).SetMargin(0);

            build
                .AddCell(unitOfWork.LoadCaseRepository.Get(loadCase).Name.AbbreviationLongString(30)).Build()
                .AddCell(mechanicsLanguage.LineLoads.UppercaseFirst()).Build()
                .AddCell(loadCombinationLoadCase.Coefficient).Build()
                .AddCell(tempForce.Force.X).Build()
                .AddCell(tempForce.Force.Y).Build()
                .AddCell(tempForce.Force.Z).Build()
                .AddCell(tempForce.Moment.X).Build()
                .AddCell(tempForce.Moment.Y).Build()
                .AddCell(tempForce.Moment.Z).Build();

            table.AddCell(build.Build()).SetMargin(0).SetPadding(0)
                .Action.ReferenceTo($"LineLoad{loadCombinationLoadCase.LoadCase}").ColumnSpan(9).Build();
        }

        /// <summary>
        /// A 100-wide load case column, a 50-wide type column, and a 25-wide column duplicated to
        /// make the nine columns that ColumnSpan(9) and the separator indices assume.
        /// </summary>
        private FluentPDF.Table.ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(100).TextAlignment(HorizontalAlignment.Center).AddColumn()
                .Width(50).TextAlignment(HorizontalAlignment.Center).AddColumn().Width(25).DuplicateBuild(7);
        }

        /// <summary>
        /// Skips the load case and type columns, then fills the factor column and two cells of
        /// three columns each, using all nine columns in a single row.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table.AddTopLine().SkipCells(2).AddCell(pdfBuilder.Add.Text(defaultLanguage.Factor.UppercaseFirst()).TextStyle.Bold()
                        .Size(FontSize.Scriptsize)
                        .Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).Build()
                .AddCell(pdfBuilder.Add
                        .Text(mechanicsLanguage.Force.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kN")
                        .TextStyle
                        .Bold().Size(FontSize.Scriptsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle)
                .ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add
                        .Text(mechanicsLanguage.Moment.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kNm")
                        .TextStyle.Bold()
                        .Size(FontSize.Scriptsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3)
                .Build();
        }

        /// <summary>
        /// Second header row with one symbol per column in the same order as the data rows; the
        /// bottom line separates the headers from the load rows.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table.AddCell(mechanicsLanguage.LoadCase.UppercaseFirst()).Build()
                .AddCell(mechanicsLanguage.Load.UppercaseFirst() + " " + defaultLanguage.Type).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("γ").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ed").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ed").GetText()).Build()
                .AddBottomLine();
        }

        /// <summary>
        /// Loads the dimension results of all line supports once per call, shared by
        /// LineSupportHeight and the line support table for every combination.
        /// </summary>
        private void ReadResults()
        {
            var lineSupports = unitOfWork.LineSupportRepository.GetAll();
            lineSupportResults = unitOfWork.DimensionResultRepository
                .GetMultipleElementsDimensionResult(lineSupports.Select(x => x.Guid)).ToList();
        }
    }
}

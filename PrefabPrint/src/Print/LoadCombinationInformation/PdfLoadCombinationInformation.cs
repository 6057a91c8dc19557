/*
 * Adds a load combinations section and one table listing each combination returned for printing,
 * with the combination's load cases as rows. Create builds the header row, and
 * CreateLoadCombinations appends the body through CreateLoadCombination and CreateLoadCaseRow.
 * Each combination's first row carries its name and type, plus an equilibrium status icon when
 * that check is printed. These cells span all of the combination's load case rows. The equilibrium
 * print setting is read separately in DefineColumns, Create and each row, and it must give the
 * same answer in each so that the column count, header cells and row cells line up.
 */
using PrefabPrint.Print.Dialog;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Language.LoadCombinations;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.LoadCase;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

namespace PrefabPrint.Print.LoadCombinationInformation
{
    public class PdfLoadCombinationInformation
    {
        /// <summary>
        /// Supplies the localized texts used for the section title and column headings.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly LoadCombinationsLanguage loadCombinationsLanguage = new LoadCombinationsLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;

        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly ILoadCombinationManager loadCombinationManager;

        /// <summary>
        /// Holds each combination's equilibrium result, keyed by combination Guid. It is replaced
        /// on each CreateLoadCombinations call and left empty when the equilibrium check is not
        /// printed; rows read it only when the check is printed.
        /// </summary>
        private Dictionary<Guid,bool> inEquilibrium;

        public PdfLoadCombinationInformation(IPdfBuilder pdfBuilder, IPrintTimeEstimation printTimeEstimation, IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService, ILoadCombinationManager loadCombinationManager)
        {
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.loadCombinationManager = loadCombinationManager;
        }

        public void Create()
        {
            printTimeEstimation.LoadCombinationInformation().StartIteration();

            pdfBuilder.Add.Page()
                .NewPage(PaperSize.A4)
                .IsPortrait();

            CreateHeader();

            // Header row cells, in column order: combination, type, γ over the coefficient column,
            // load case, and a weight icon over the self-weight column.
            var table = DefineColumns()
                .AddTopLine()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.LoadCombination)
                    .TextStyle
                    .Size(FontSize.Scriptsize)
                    .Return()
                    .Build())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text(loadCombinationsLanguage.LoadCombinationType)
                    .TextStyle
                    .Size(FontSize.Scriptsize)
                    .Return()
                    .Build())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("γ")
                    .Build())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.Load.UppercaseFirst())
                    .TextStyle
                    .Size(FontSize.Scriptsize)
                    .Return()
                    .Build())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Images()
                    .FontAwesomeSolid()
                    .WeightHanging()
                    .Build())
                .Build();

            // Adds the sixth header cell only when DefineColumns added the sixth column, since
            // both depend on the same setting.
            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                table
                    .AddCell(pdfBuilder.Add
                        .Images()
                        .FontAwesomeSolid()
                        .BalanceScale()
                        .Build())
                    .Build();
            }

            // The mid line separates the header from the first combination; CreateLoadCombinations
            // then adds no line before the first one.
            table
                .AddMidLine();

            CreateLoadCombinations(ref table);

            table.AddToDocumentHere();

            printTimeEstimation.LoadCombinationInformation().Finish();
        }

        /// <summary>
        /// Columns of width 40, 30, 20, 40 and 10 hold the combination name, type, coefficient,
        /// load case name and self-weight mark. A sixth column of width 10 holds the equilibrium
        /// icon when that check is printed.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            var building = pdfBuilder.Add
                .Table()
                .AddColumn().Width(40)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn().Width(30)
                .TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(20)
                .TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(40)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn().Width(10)
                .TextAlignment(HorizontalAlignment.Center);

            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                building
                    .AddColumn().Width(10)
                    .TextAlignment(HorizontalAlignment.Center);
            }

            return building.Build();
        }

        private void CreateHeader()
        {
            // Registers the section under the reference name "LoadCombinationChapter" so it can be
            // the target of a reference.
            pdfBuilder.Add
                .Section(SectionType.Section)
                .Text(mechanicsLanguage.LoadCombinations)
                .ReferenceForThis("LoadCombinationChapter")
                .AddToDocumentHere();
        }

        /// <summary>
        /// Puts a mid line before every combination except the first and closes the table with a
        /// bottom line. For example, three combinations get mid lines before the second and third
        /// only.
        /// </summary>
        private void CreateLoadCombinations(ref ITableBuilder tableBuilder)
        {
            bool first = true;

            inEquilibrium = new Dictionary<Guid, bool>();

            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                inEquilibrium = loadCombinationManager.IsLoadCombinationsInEquilibrium();
            }

            foreach (var lc in loadCombinationService.GetAllCalculatedToPrint())
            {
                if(first == true) 
                    first = false;
                else 
                    tableBuilder.AddMidLine();

                CreateLoadCombination(ref tableBuilder, lc.Guid);
            }

            tableBuilder.AddBottomLine();
        }

        /// <summary>
        /// Only the first load case receives the combination, which makes CreateLoadCaseRow add the
        /// spanning name, type and equilibrium cells; later rows pass null and leave those columns
        /// to the spans. A combination with 3 load cases passes 3 as the row span, so those cells
        /// cover all 3 rows. A combination with no load cases adds no rows.
        /// </summary>
        private void CreateLoadCombination(ref ITableBuilder tableBuilder, Guid loadCombinationGuid)
        {
            ILoadCombination loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            List<ILoadCombinationLoadCase> loadCombinationLoadCases = unitOfWork.LoadCombinationLoadCaseRepository
                .GetAllLoadCasesInLoadCombination(loadCombinationGuid).ToList();

            bool first = true;

            int count = loadCombinationLoadCases.Count;
            foreach (var loadCombinationLoadCase in loadCombinationLoadCases)
            {
                if (first)
                {
                    CreateLoadCaseRow(ref tableBuilder, loadCombinationLoadCase, count, loadCombination);
                    first = false;
                }
                else
                {
                    CreateLoadCaseRow(ref tableBuilder, loadCombinationLoadCase, count);
                }
            }
        }

        /// <summary>
        /// Cells must be added in column order: name and type (first row only), coefficient, load
        /// case name, self-weight mark, then the equilibrium icon (first row only).
        /// </summary>
        private void CreateLoadCaseRow(ref ITableBuilder tableBuilder, ILoadCombinationLoadCase loadCombinationLoadCase, int numberOfRows, ILoadCombination loadCombination = null)
        {
            if (loadCombination != null)
            {
                // The name cell registers the combination Guid as its reference target. Both
                // spanning cells are vertically centred across the combination's rows.
                tableBuilder.
                    AddCell(pdfBuilder.Add
                        .Text(loadCombination.Name)
                        .ReferenceForThis(loadCombination.Guid.ToString())
                        .TextStyle
                        .Size(FontSize.Tiny)
                        .Return()
                        .Build()
                    )
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .RowSpan(numberOfRows)
                    .Build()
                    .AddCell(LoadCombinationType(loadCombination.LoadCombinationType))
                    .RowSpan(numberOfRows)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Build();
            }

            ILoadCase loadCase = unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase);

            tableBuilder.
                AddCell(loadCombinationLoadCase.Coefficient)
                .TextAlignment(HorizontalAlignment.Center)
                .Build()
                .AddCell(loadCase.Name)
                .TextAlignment(HorizontalAlignment.Left)
                .Build();

            // A check icon marks load cases flagged as self weight.
            if (loadCase.SelfWeight)
            {
                tableBuilder.AddCell(pdfBuilder.Add
                        .Images()
                        .FontAwesomeSolid()
                        .Check()
                        .Size(FontSize.Tiny)
                        .Build()
                    )
                    .TextAlignment(HorizontalAlignment.Center)
                    .Build();
            }
            else
            {
                // Skipping one cell leaves the self-weight column empty so the cells that follow
                // stay in their columns.
                tableBuilder.SkipCells(1);
            }

            if (loadCombination != null)
            {
                if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
                {
                    // inEquilibrium must contain this combination's Guid, or the indexer throws
                    // KeyNotFoundException. True shows the approved icon and false the information
                    // icon. The icon refers to the target named "Control" followed by the Guid.
                    tableBuilder.AddCell(pdfBuilder.Add
                            .Images()
                            .InformationImageType(inEquilibrium[loadCombination.Guid] ? InfoType.Approved : InfoType.Information)
                            .Build()
                        )
                        .Action
                        .ReferenceTo(string.Format("Control{0}",loadCombination.Guid))
                        .RowSpan(numberOfRows)
                        .VerticalAlignment(VerticalAlignment.Top)
                        .Build();
                }
            }
        }

        /// <summary>
        /// Maps each of the six combination types to its localized label; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string LoadCombinationType(DataStructureDimension.Enums.LoadCombinationType loadCombinationType)
        {
            switch (loadCombinationType)
            {
                case DataStructureDimension.Enums.LoadCombinationType.Characteristic: return loadCombinationsLanguage.Characteristic;
                case DataStructureDimension.Enums.LoadCombinationType.Frequent: return loadCombinationsLanguage.Frequent;
                case DataStructureDimension.Enums.LoadCombinationType.QuasiPermanent: return loadCombinationsLanguage.QuasiPermanent;
                case DataStructureDimension.Enums.LoadCombinationType.Ultimate: return loadCombinationsLanguage.Ultimate;
                case DataStructureDimension.Enums.LoadCombinationType.Accident: return loadCombinationsLanguage.Accident;
                case DataStructureDimension.Enums.LoadCombinationType.AccidentSeismic: return loadCombinationsLanguage.AccidentSeismic;
                default: throw new ArgumentOutOfRangeException(nameof(loadCombinationType), loadCombinationType, null);
            }
        }
    }
}

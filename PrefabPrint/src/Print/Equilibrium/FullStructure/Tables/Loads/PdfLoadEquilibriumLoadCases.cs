/*
 * Builds the characteristic load case part of the equilibrium report. It pools the ordinary and
 * cover line and point loads, groups them by load case, and for each case opens a page sized to
 * its content, writes a heading and passes that case's loads to the point load and line load
 * tables. A subsection heading, tagged with a reference, is written once before the first case.
 * When there are no loads at all, nothing is added to the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Equilibrium.FullStructure.Tables.Supports;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.Loads
{
    public class PdfLoadEquilibriumLoadCases
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PointLoadEquilibriumTable pointLoadEquilibriumTable;
        private readonly LineLoadEquilibriumTable lineLoadEquilibriumTable;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfLoadEquilibriumLoadCases(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PointLoadEquilibriumTable pointLoadEquilibriumTable, LineLoadEquilibriumTable lineLoadEquilibriumTable)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pointLoadEquilibriumTable = pointLoadEquilibriumTable;
            this.lineLoadEquilibriumTable = lineLoadEquilibriumTable;
        }

        public void CreateLoadCases()
        {

            var lineLoads = unitOfWork.LineLoadRepository.GetAll().ToList();
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetAll());
            var pointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetAll());

            if (!lineLoads.Any() && !pointLoads.Any())
            {
                return;
            }

            // Every load contributes its load case id, so a case with several loads appears
            // several times in this list.
            var loadCasesGuids = new List<Guid>(lineLoads.Select(x => x.LoadCaseGuid));
            loadCasesGuids.AddRange(pointLoads.Select(x => x.LoadCaseGuid));

            // The HashSet keeps one entry per load case, so each case gets exactly one page.
            var loadCasesGuidsHashSet = new HashSet<Guid>(loadCasesGuids);

            // isFirst starts false and turns true once the subsection heading is written; it
            // decides both the extra heading height and whether the heading is added.
            var isFirst = false;
            foreach (var loadCaseGuid in loadCasesGuidsHashSet)
            {
                var pointLoadInLoadCase = pointLoads.Where(x => x.LoadCaseGuid == loadCaseGuid).ToList();
                var lineLoadInLoadCase = lineLoads.Where(x => x.LoadCaseGuid == loadCaseGuid).ToList();

                if (!pointLoadInLoadCase.Any() && !lineLoadInLoadCase.Any())
                {
                    continue;
                }




                // Page height is 120, plus 22 for each non-empty table, plus 22 for the heading on
                // the first page, then 6.93 per load row. For example, the first case with 3 point
                // and 2 line loads gives 120+22+22+22 = 186, plus 6.93*5 = 34.65, so 220.65.
                var height = 120;
                if (pointLoadInLoadCase.Any())
                {
                    height += 22;
                }

                if (lineLoadInLoadCase.Any())
                {
                    height += 22;
                }

                // Pages that hold the line load table are 450 wide; pages with only point loads
                // are 360 wide.
                var width = lineLoadInLoadCase.Any() ? 450 : 360;

                if (!isFirst)
                {
                    height += 22;
                }


                // The page is added before the headings and tables so that they are written onto
                // it.
                pdfBuilder.Add.Page().OtherPageSize().Width(width).Height(height + 6.93 * (pointLoadInLoadCase.Count + lineLoadInLoadCase.Count));

                if (!isFirst)
                {
                    pdfBuilder.Add.Section(SectionType.SubSection).Text(mechanicsLanguage.Characteristic.UppercaseFirst() + " " + mechanicsLanguage.LoadCase).ReferenceForThis("CharacteristicLoadCases").AddToDocumentHere();
                    isFirst = true;
                }

                // A null load case name is replaced with an empty string, so the heading is
                // written with no text.
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name ?? "").AddToDocumentHere();

                pointLoadEquilibriumTable.CreateTable(pointLoadInLoadCase);
                lineLoadEquilibriumTable.CreateTable(lineLoadInLoadCase);
            }
        }
    }
}

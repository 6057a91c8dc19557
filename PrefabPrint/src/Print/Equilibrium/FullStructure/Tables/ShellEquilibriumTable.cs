/*
 * Builds a PDF page with a self-weight equilibrium table for the FEM shell elements and returns
 * the total vertical force and its moments about the origin. CreateTable resets the running sums,
 * fetches the shells, sizes a page to the row count, then adds a section heading and a six-column
 * table with two header rows, one row per element and a sum row. AddShellWeightRows both writes
 * rows and accumulates the totals, so it must run after Reset and before CreateSum and the final
 * return. The table field is shared by every row helper and is only set inside CreateTable.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.ActionsOnStructures;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables
{
    public class ShellEquilibriumTable
    {
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage = new ActionsOnStructuresLanguage();

        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        /// <summary>
        /// Running totals filled by AddShellWeightRows; Reset clears them at the start of every
        /// CreateTable call so repeated calls on one instance do not add up.
        /// </summary>
        private double sumWeight;
        private double sumMomentX;
        private double sumMomentY;

        private ITableBuilder table;
        private List<IElementDefinition<ICoverMark>> shellElements;

        public ShellEquilibriumTable(IPdfBuilder pdfBuilder, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// With no shell elements, no page or table is added and an empty Forces3D is returned.
        /// </summary>
        public Forces3D CreateTable()
        {
            Reset();

            shellElements = elementJoinedMarkService.GetFEMShellElements().ToList();
            if (!shellElements.Any())
            {
                return new Forces3D();
            }
            // Page height grows with the row count: a base of 114 plus 6.93 per element, e.g. 10
            // elements give 114 + 69.3 = 183.3, in the same units as the 210 width.
            double pageHeight = 114;
            pageHeight += (shellElements.Count * 6.93);
            pdfBuilder.Add.Page().OtherPageSize()
                                 .Width(210)
                                 .Height(pageHeight);

            pdfBuilder.Add
                .Section(SectionType.SubSection)
                .Text(mechanicsLanguage.Characteristic.UppercaseFirst() + " " + actionsOnStructuresLanguage.SelfWeight)
                .ReferenceForThis("weightEquilibrium")
                .AddToDocumentHere();

            table = DefineColumns();

            BuilderTopHeaderText();

            // The separator lines cover columns 0, 1–2, 3 and 4–5, the same groups as the column
            // spans of the top header row.
            table.AddLineBetween().StartIndex(0).EndIndex(0)
                 .AddLineBetween().StartIndex(1).EndIndex(2)
                 .AddLineBetween().StartIndex(3).EndIndex(3)
                 .AddLineBetween().StartIndex(4).EndIndex(5);

            CreateVariableHeaderRow();

            AddShellWeightRows();

            CreateSum();

            table.HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();

            // The force vector carries only the summed weight in z, and the moment vector only the
            // summed x and y moments.
            return new Forces3D(new Point3D(0, 0, sumWeight), new Point3D(sumMomentX, sumMomentY, 0));
        }

        private void Reset()
        {
            sumWeight = 0;
            sumMomentX = 0;
            sumMomentY = 0;
        }

        private void AddShellWeightRows()
        {
            foreach (var element in shellElements.OrderBy(x => x.Element.Name))// sortuje tabelu po nazwiach
            {
                // Weight is negated so that gravity acts in the negative z direction, and the
                // table shows it as a negative value.
                double weight = -element.GetWeight();
                Point3D force = new Point3D(0, 0, weight);
                var point = new Point3D(element.Element.Get3DLocation(element.Mark.Geometry.CenterOfGravity()));
                // The moment is r × F with F = (0, 0, w), which gives (y·w, −x·w, 0). For example,
                // a point at (2, 3) with w = −5 gives (−15, 10, 0). The z part is always zero, so
                // only X and Y are summed.
                Point3D moment = point.DeepCopy().CrossProduct(force);

                sumWeight += weight;
                sumMomentX += moment.X;
                sumMomentY += moment.Y;

                // Six cells per element fill one row: name, x, y, weight, Mx and My, in column
                // order.
                table.AddCell(element.Element.Name.AbbreviationLongString(20)).Build()
                     .AddCell(point.X).Build()
                     .AddCell(point.Y).Build()
                     .AddCell(weight).Build()
                     .AddCell(moment.X).Build()
                     .AddCell(moment.Y).Build();
            }
        }

        /// <summary>
        /// The sum row leaves the two coordinate columns blank except for "Σ=", which sits
        /// right-aligned under y. The totals go under the weight and moment columns, with lines
        /// drawn under those same column groups.
        /// </summary>
        private void CreateSum()
        {
            table.AddTopLine().SkipCells(2).AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                              .AddCell(sumWeight).TextAlignment(HorizontalAlignment.Left).Build()
                              .AddCell(sumMomentX).Build()
                              .AddCell(sumMomentY).Build()
                 .AddLineBetween().StartIndex(3).EndIndex(3)
                 .AddLineBetween().StartIndex(4).EndIndex(5).SkipCells(6)
                 .AddLineBetween().StartIndex(3).EndIndex(3)
                 .AddLineBetween().StartIndex(4).EndIndex(5);
        }

        /// <summary>
        /// There are six columns, matching the six cells per row: name 50, x and y 25 each, weight
        /// 30, and Mx and My 25 each, 180 in total.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(25)
                    .Duplicate(2)
                .AddColumn().Width(30)
                .AddColumn().Width(25)
                    .DuplicateBuild(2);
        }

        /// <summary>
        /// The second header row gives the symbol for each column and ends with a bottom line that
        /// separates the headers from the element rows.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table.AddCell(defaultLanguage.Name.UppercaseFirst()).Build()
                 .AddCell(pdfBuilder.Add.Text("").AppendMath("x").GetText()).Build()
                 .AddCell(pdfBuilder.Add.Text("").AppendMath("y").GetText()).Build()
                 .AddCell(pdfBuilder.Add.Text("").AppendMath("G").AppendMathSubscript("Ek").GetText()).Build()
                 .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek").GetText()).Build()
                 .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek").GetText()).Build()
             .AddBottomLine();
        }

        /// <summary>
        /// The top header groups the columns 1 + 2 + 1 + 2 = 6, labelling units m for the
        /// coordinates, kN for the weight and kNm for the moments.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table.AddTopLine()
                .AddCell(pdfBuilder.Add
                    .Text(elementTypesLanguage.Elements)
                    .TextStyle.Bold().Size(FontSize.Normalsize).Return()
                    .Build()).TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.CenterOfGravity.UppercaseFirst() + ", m")
                    .TextStyle.Bold().Size(FontSize.Normalsize).Return()
                    .Build())
                    .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(2).Build()
                .AddCell(pdfBuilder.Add
                    .Text(actionsOnStructuresLanguage.SelfWeight.UppercaseFirst() + ", kN")
                    .TextStyle.Bold().Size(FontSize.Normalsize).Return()
                    .Build()).Build()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.Moment.UppercaseFirst() + ", kNm")
                    .TextStyle.Bold().Size(FontSize.Normalsize).Return()
                    .Build()).ColumnSpan(2).Build();
        }
    }
}

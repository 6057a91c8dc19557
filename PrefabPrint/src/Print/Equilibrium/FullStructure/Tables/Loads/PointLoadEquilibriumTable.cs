/*
 * Renders one subsection of a PDF report holding an equilibrium table of point loads, with each
 * row giving the element a load is attached to, its placement, its magnitude, its force components
 * and its moment, and a final row summing force and moment per axis. CreateTable drives the fixed
 * sequence: reset the totals, add the section heading, define the columns, add two header rows,
 * add the data and sum rows, then place the centred table. The fields sumForce, sumMoment and
 * table are shared state between these steps, so the private methods are only meaningful when
 * called from CreateTable in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using FluentPDF.Enum;
using Common.Geometry;
using static Common.ExtensionMethods.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using FluentPDF.Text.Style;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using FluentPDF.Table.Cell;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.Loads
{ 
    public class PointLoadEquilibriumTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Language objects supply the header label text: element, placement, resultant, force,
        /// moment and "connected to".
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        /// <summary>
        /// Running totals over every row written by AddRows; Reset clears them at the start of each
        /// CreateTable call.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;
        /// <summary>
        /// Created by DefineColumns; the header and row methods all append to it, so they must run
        /// after it is assigned.
        /// </summary>
        private ITableBuilder table;

        public PointLoadEquilibriumTable(IPdfBuilder pdfBuilder,
                                         IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public void CreateTable(IList<IPointLoad> pointLoads)
        {
            // An empty list produces no heading and no table, and the guard also keeps First()
            // below from throwing; a null list is not handled.
            if (!pointLoads.Any()) return;

            // Without this a second call on the same instance would add the previous table's
            // totals into the new sum row.
            Reset();

            // The cross-reference key uses only the first load's LoadCaseGuid, so other loads'
            // load cases do not affect it.
            pdfBuilder.Add.Section(SectionType.SubSection).Text(mechanicsLanguage.PointLoads.UppercaseFirst()).ReferenceForThis($"PointLoad{pointLoads.First().LoadCaseGuid}").AddToDocumentHere();

            table = DefineColumns();


            BuilderTopHeaderText();
            // Index ranges match the header spans: 0 element, 1–3 placement, 4 magnitude, 5–7
            // force and 8–10 moment, so each group gets its own underline.
            table.AddLineBetween()
                .StartIndex(0)
                .EndIndex(0)
                .AddLineBetween()
                .StartIndex(1)
                .EndIndex(3)
                .AddLineBetween()
                .StartIndex(4)
                .EndIndex(4)
                .AddLineBetween()
                .StartIndex(5)
                .EndIndex(7)
                .AddLineBetween()
                .StartIndex(8)
                .EndIndex(10);
            // Written after the top header so the symbol row sits directly above the data.
            CreateVariableHeaderRow();

            AddRows(pointLoads);

            table.HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }

        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }

        private void AddRows(IEnumerable<IPointLoad> pointLoads)
        {
            // Rows are grouped by walking repository elements in Guid order and picking their
            // loads, so a load whose AssignedToElementGuid matches no element gets no row and is
            // left out of the sums.
            var items = pointLoads.OrderBy(x => x.AssignedToElementGuid).ToList();
            foreach (var element in unitOfWork.ElementRepository.GetAll().OrderBy(x => x.Guid))
            {
                foreach (var pointLoad in items.Where(x => x.AssignedToElementGuid == element.Guid).ToList())
                {
                    // Only Force loads contribute a force vector; for other load types the force
                    // columns and the magnitude column show 0.
                    var force = pointLoad.LoadType == LoadType.Force ? pointLoad.GetResultantVector() : new Point3D();
                    // The moment is taken about a default-constructed Point3D for every load,
                    // whatever its type.
                    var moment = pointLoad.GetMomentAroundPoint(new Point3D());
                    table.AddCell(element.Name).Build()
                        .AddCell(pointLoad.Placement.X).Build()
                        .AddCell(pointLoad.Placement.Y).Build()
                        .AddCell(pointLoad.Placement.Z).Build()
                        .AddCell(pointLoad.LoadType == LoadType.Force ? pointLoad.Value : 0).Build()
                        .AddCell(force.X).Build()
                        .AddCell(force.Y).Build()
                        .AddCell(force.Z).Build()
                        .AddCell(moment.X).Build()
                        .AddCell(moment.Y).Build()
                        .AddCell(moment.Z).Build();

                    // Totals are built from the same force and moment values shown in the row, so
                    // the sum row matches the visible columns.
                    sumForce.Add(force);
                    sumMoment.Add(moment);
                }
            }
            // Sum row: the first four cells are skipped so "Σ=" falls in the magnitude column, and
            // the six totals fill columns 5–10 under the force and moment groups.
            table.AddTopLine()
                .SkipCells(4)
                .AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumForce.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddLineBetween()
                .StartIndex(5)
                .EndIndex(7)
                .AddLineBetween()
                .StartIndex(8)
                .EndIndex(10)
                .SkipCells(10)
                .AddLineBetween()
                .StartIndex(5)
                .EndIndex(7)
                .AddLineBetween()
                .StartIndex(8)
                .EndIndex(10);
        }

        /// <summary>
        /// Reading Duplicate counts as the number of columns at that width gives 1 + 3 + 1 + 6 = 11
        /// columns, the same count as the cells each row adds.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder
                .Add.Table()
                .AddColumn()
                .Width(50)
                .TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(25)
                .Duplicate(3)
                .AddColumn().Width(30)
                .AddColumn().Width(25)
                .DuplicateBuild(6);
        }

        /// <summary>
        /// The column order here must stay in step with the cell order in AddRows: element, x, y,
        /// z, |Q|, three force components, then three moment components.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table.AddCell(printingLanguage.ConnectedTo.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("|").AppendMath("Q").AppendMathSubscript("Ek").Append("|").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ek").GetText()).Build()
                .AddBottomLine();
        }

        /// <summary>
        /// Five cells spanning 1 + 3 + 1 + 3 + 3 = 11 columns; a null element label falls back to
        /// an empty string, while the other labels are used as given.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table.AddTopLine()
                .AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Element ?? "").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text(geometryLanguage.Placement.UppercaseFirst() + ", m").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Resultant.UppercaseFirst() + ", kN").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kN").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kNm").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build())
                .VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3).Build();
        }
    }
}

/*
 * Builds a PDF table for a set of line loads: a sub-section heading, a two-row header, one row per
 * load grouped by element, and a Σ row with the summed resultant forces and moments. CreateTable
 * drives the work. It zeroes the running sums, defines the columns, writes the header rows and
 * dividers, and then calls AddRows. AddRows walks the elements in Guid order, writes each load's
 * row and adds its force and moment into sumForce and sumMoment, which the closing row reads. The
 * shared table field must be set by DefineColumns before any helper adds cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.Style;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.Loads
{
    /// <summary>
    /// Each CreateTable call overwrites table, sumForce and sumMoment, so one instance builds one
    /// table at a time.
    /// </summary>
    public class LineLoadEquilibriumTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// These language objects give the localized words used in the heading and header cells.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        /// <summary>
        /// sumForce and sumMoment hold running totals across all rows of the current table, with
        /// Point3D used as a vector.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;
        /// <summary>
        /// Set by DefineColumns inside CreateTable, and null before the first call.
        /// </summary>
        private ITableBuilder table;

        public LineLoadEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public void CreateTable(IList<ILineLoad3D> lineLoads)
        {
            // An empty list produces neither heading nor table, and this check also keeps First()
            // below from running on an empty list.
            if (!lineLoads.Any()) return;

            // The reference key is "LineLoad" plus the LoadCaseGuid of the first load only, so
            // other parts of the document can link to this section.
            pdfBuilder.Add.Section(SectionType.Sub3Section)
                .Text(mechanicsLanguage.LineLoads.UppercaseFirst())
                .ReferenceForThis($"LineLoad{lineLoads.First().LoadCaseGuid}")
                .AddToDocumentHere();

            // Without this reset, totals from an earlier call on the same instance would carry
            // into this table's Σ row.
            Reset();

            table = DefineColumns();
            BuilderTopHeaderText();

            // The divider ranges follow the header groups: column 0 is the element, 1–6 the
            // coordinates, 7–8 the load values, 9–11 the force and 12–14 the moment.
            table.AddLineBetween().StartIndex(0).EndIndex(0)
                .AddLineBetween().StartIndex(1).EndIndex(6)
                .AddLineBetween().StartIndex(7).EndIndex(8)
                .AddLineBetween().StartIndex(9).EndIndex(11)
                .AddLineBetween().StartIndex(12).EndIndex(14);

            // Cells fill row by row, so the symbol row must come after the top header and before
            // the data rows.
            CreateVariableHeaderRow();
            AddRows(lineLoads);

            table.HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }

        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }

        private void AddRows(IEnumerable<ILineLoad3D> lineLoads)
        {
            var lineLoadsList = lineLoads.OrderBy(x => x.AssignedToElementGuid).ToList();

            // Loads are listed under their element in element Guid order. A load whose
            // AssignedToElementGuid matches no element in the repository gets no row and stays out
            // of the sums.
            foreach (var element in unitOfWork.ElementRepository.GetAll().OrderBy(x => x.Guid))
            {
                foreach (var lineLoad in lineLoadsList.Where(x => x.AssignedToElementGuid == element.Guid).ToList())
                {
                    // Only force loads fill the force columns. A moment load has no resultant
                    // force, so it shows zeros there and adds its own moment alone.
                    var resultantVector = lineLoad.LoadType == LoadType.Force
                        ? lineLoad.GetResultantVector()
                        : new Point3D();

                    // The moment is taken about the global origin (0,0,0) for both load types, so
                    // the Σ row gives the total moment about that point.
                    var moment =
                        lineLoad.GetMomentAroundPoint(new Point3D());

                    // The 15 cells here fill one row, in the same order as the symbol header.
                    table.AddCell(element.Name).Build()
                        .AddCell(lineLoad.Start.X).Build()
                        .AddCell(lineLoad.Start.Y).Build()
                        .AddCell(lineLoad.Start.Z).Build()
                        .AddCell(lineLoad.End.X).Build()
                        .AddCell(lineLoad.End.Y).Build()
                        .AddCell(lineLoad.End.Z).Build()
                        .AddCell(lineLoad.StartValue).Build()
                        .AddCell(lineLoad.EndValue).Build()
                        .AddCell(resultantVector.X).Build()
                        .AddCell(resultantVector.Y).Build()
                        .AddCell(resultantVector.Z).Build()
                        .AddCell(moment.X).Build()
                        .AddCell(moment.Y).Build()
                        .AddCell(moment.Z).Build();

                    // A moment load adds a zero vector here, so only force loads change the force
                    // total.
                    sumForce.Add(resultantVector);
                    sumMoment.Add(moment);
                }
            }

            // SkipCells(8) leaves columns 0–7 of the Σ row empty, puts the "Σ=" label in column 8
            // and writes the six totals into columns 9–14 under the force and moment groups.
            table.AddTopLine().SkipCells(8).AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumForce.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddLineBetween().StartIndex(9).EndIndex(11)
                .AddLineBetween().StartIndex(12).EndIndex(14).SkipCells(14)
                .AddLineBetween().StartIndex(9).EndIndex(11)
                .AddLineBetween().StartIndex(12).EndIndex(14);
        }

        /// <summary>
        /// One 50-wide element column comes first and the rest are 25 wide. Every row in this table
        /// holds 15 cells, so the column count must stay in step with that.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(25).DuplicateBuild(14);
        }

        /// <summary>
        /// Each symbol sits over the column that AddRows fills with the matching value: subscript 1
        /// marks the start point and value, 2 the end point and value. Reordering cells here
        /// without changing AddRows would mislabel the columns.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table
                .AddCell(printingLanguage.ConnectedTo.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("1").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("1").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("1").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("2").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("2").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("2").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("1,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("2,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ek").GetText()).Build().AddBottomLine();
        }

        /// <summary>
        /// The spans 1 + 6 + 2 + 3 + 3 add up to 15 and fill exactly one row. The units are m for
        /// coordinates, kN/m for load values, kN for force and kNm for moment.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table.AddTopLine()
                .AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Element ?? "").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text(geometryLanguage.Coordinates.UppercaseFirst() + ", m").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(6).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Load.UppercaseFirst() + ", kN/m").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(2).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kN").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kNm").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build();
        }
    }
}

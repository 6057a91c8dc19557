/*
 * Writes the line-support part of a full-structure equilibrium report as a PDF table, and returns
 * the summed resultant forces and moments of those supports. CreateTable drives the build in a
 * fixed order: it resets the running sums, defines fifteen columns, writes two header rows and
 * separator lines, then adds the data rows and a totals row. AddRows walks the repository's line
 * supports by name and hands each matching result's X, Y and Z load distributions to AddResult.
 * AddResult writes one row per distribution and adds that row's force and moment vectors into the
 * shared sumForce and sumMoment fields, which CreateTable then returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using FluentPDF;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Equilibrium.FullStructure.Tables.Supports
{
    public class LineSupportEquilibriumTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Running totals of the force resultants written so far. They are mutated in place by
        /// AddResult and set to new zero vectors by Reset at the start of each CreateTable call.
        /// </summary>
        private Common.Geometry.Point3D sumForce;
        private Common.Geometry.Point3D sumMoment;
        /// <summary>
        /// Table under construction for the current CreateTable call. It is replaced on every call,
        /// so the helper methods only work after DefineColumns has assigned it.
        /// </summary>
        private ITableBuilder table;
        private IEnumerable<ILineSupport> supports;

        public LineSupportEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// An empty result list returns a zero Forces3D without adding anything to the document,
        /// not even the subsection heading. Otherwise the sums are reset before any row is written,
        /// so totals from an earlier call never carry over.
        /// </summary>
        public Forces3D CreateTable(IList<IDimensionResult> results)
        {
            if (!results.Any())
                return new Forces3D();

            // Sorting by name fixes the row order, and with it the order in which the totals are
            // accumulated.
            supports = unitOfWork.LineSupportRepository.GetAll().OrderBy(x => x.Name);

            pdfBuilder.Add.Section(SectionType.SubSection).Text(mechanicsLanguage.LineSupports.UppercaseFirst()).AddToDocumentHere();

            Reset();
            table = DefineColumns();
            BuilderTopHeaderText();
            // Vertical separators group the fifteen columns as in the header: the coordinates in
            // indices 2–7, the load in 8, the force resultant in 9–11 and the moment resultant in
            // 12–14.
            table
                .AddLineBetween()
                .StartIndex(2)
                .EndIndex(7)
                .AddLineBetween()
                .StartIndex(8)
                .EndIndex(8)
                .AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14);

            CreateVariableHeaderRow();
            AddRows(results);

            table.HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
            return new Forces3D(sumForce, sumMoment);
        }

        private void Reset()
        {
            sumForce = new Common.Geometry.Point3D();
            sumMoment = new Common.Geometry.Point3D();
        }

        /// <summary>
        /// Supports without a matching result, or with a ResultCount below one, are skipped without
        /// writing any row. When two results share a support's Guid, only the first one is used.
        /// </summary>
        private void AddRows(IList<IDimensionResult> results)
        {
            foreach (var support in supports)
            {
                var result = results.FirstOrDefault(x => x.ElementGuid == support.Guid);

                if (result == null)
                    continue;

                var resultCount = result.ResultCount();
                if (result.ResultCount() < 1)
                    continue;

                // The name cell fills column 0 for resultCount rows. The layout only lines up when
                // that count equals the number of distributions the three AddResult calls below
                // write for this support.
                table
                    .AddCell(support.Name)
                    .RowSpan(resultCount)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Build();

                AddResult(support, result.GetForceType(ForceType.ForceX), ForceType.ForceX);
                AddResult(support, result.GetForceType(ForceType.ForceY), ForceType.ForceY);
                AddResult(support, result.GetForceType(ForceType.ForceZ), ForceType.ForceZ);
            }

            // The totals row skips the eight name, direction and coordinate cells, puts the "Σ="
            // label in the load column, and writes the six sums in columns 9–14 under their
            // headers.
            table
                .AddTopLine()
                .SkipCells(8)
                .AddCell("Σ=")
                .TextAlignment(HorizontalAlignment.Right)
                .Build()
                .AddCell(sumForce.X)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(sumForce.Y)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(sumForce.Z)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.X)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.Y)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.Z)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14)
                .SkipCells(14)
                .AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14);
        }

        /// <summary>
        /// Places each distribution along the support's line and computes its force and moment
        /// vectors. It adds one row per distribution and updates the shared totals.
        /// </summary>
        private void AddResult(ILineSupport support, 
            IEnumerable<ILineDistribution> results, ForceType forceType)
        {
            var p1 = support.Start;
            var dir = support.Get3DDirection();

            var forceDir = support.ForceDirection(forceType);

            foreach (var result in results)
            {
                // The start, end and centre points are p1 + dir·x. DeepCopy is used because the
                // same Add and Scale calls also update sumForce and sumMoment in place; without
                // the copies p1 and dir would drift from one distribution to the next. Example:
                // p1=(0,0,0), dir=(0,1,0), x1=2, x2=4 gives start (0,2,0) and end (0,4,0).
                var start = p1.DeepCopy().Add(dir.DeepCopy().Scale(result.x1));
                var end = p1.DeepCopy().Add(dir.DeepCopy().Scale(result.x2));
                var middle = p1.DeepCopy().Add(dir.DeepCopy().Scale(result.GetCenterX()));

                // The force vector is the force direction scaled by the negated resultant, so with
                // forceDir (0,0,1) and a resultant of 10 it is (0,0,-10).
                var ek = forceDir.DeepCopy().Scale(-result.GetResultant());
                // Moment about the global origin, taken as the centre point crossed with the
                // force. Example: middle (0,3,0) × (0,0,-10) = (-30,0,0).
                var qEk = middle.CrossProduct(ek);

                // Fourteen cells fill columns 1–14; column 0 is covered by the name cell's row
                // span. Only the y1 value of the distribution appears in the load column.
                table
                    .AddCell(GetStringForceType(forceType))
                    .Build()
                    .AddCell(start.X)
                    .Build()
                    .AddCell(start.Y)
                    .Build()
                    .AddCell(start.Z)
                    .Build()
                    .AddCell(end.X)
                    .Build()
                    .AddCell(end.Y)
                    .Build()
                    .AddCell(end.Z)
                    .Build()
                    .AddCell(result.y1)
                    .Build()
                    .AddCell(ek.X)
                    .Build()
                    .AddCell(ek.Y)
                    .Build()
                    .AddCell(ek.Z)
                    .Build()
                    .AddCell(qEk.X)
                    .Build()
                    .AddCell(qEk.Y)
                    .Build()
                    .AddCell(qEk.Z)
                    .Build();

                // These sums are what the totals row and the returned Forces3D report.
                sumForce.Add(ek);
                sumMoment.Add(qEk);
            }
        }

        /// <summary>
        /// Builds a coloured label for the direction column: an F or M with an x, y or z subscript,
        /// coloured by axis. The moment cases are not reached from AddResult, which passes only
        /// force types. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private BlockElementAction GetStringForceType(ForceType forceType)
        {
            var text = pdfBuilder.Add.Text();

            switch (forceType)
            {
                case ForceType.ForceX:
                    return text.AppendMath("F").AppendMathSubscript("x").TextStyle
                        .Color(Color.BlueViolet).Return().Build();
                case ForceType.ForceY:
                    return text.AppendMath("F").AppendMathSubscript("y").TextStyle
                        .Color(Color.Blue).Return().Build();
                case ForceType.ForceZ:
                    return text.AppendMath("F").AppendMathSubscript("z").TextStyle
                        .Color(Color.Brown).Return().Build();
                case ForceType.MomentX:
                    return text.AppendMath("M").AppendMathSubscript("x").TextStyle
                        .Color(Color.BlueViolet).Return().Build();
                case ForceType.MomentY:
                    return text.AppendMath("M").AppendMathSubscript("y").TextStyle
                        .Color(Color.Blue).Return().Build();
                case ForceType.MomentZ:
                    return text.AppendMath("M").AppendMathSubscript("z").TextStyle
                        .Color(Color.Brown).Return().Build();
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// The first column is 50 wide and centred; a 25-wide column is then duplicated for the
        /// remaining cells that the header rows fill.
        /// </summary>
        private ITableBuilder DefineColumns()
        {
            return pdfBuilder.Add.Table()
                .AddColumn()
                .Width(50)
                .TextAlignment(HorizontalAlignment.Center)
                .AddColumn()
                .Width(25)
                .DuplicateBuild(14);
        }

        /// <summary>
        /// The second header row gives each of the fifteen columns its symbol, from name and
        /// direction through x1…z2 and q to the Q and M components. It is framed by a bottom line
        /// above and below.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            table
                .AddBottomLine()
                .AddCell(defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(geometryLanguage.Direction.UppercaseFirst())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q")
                    .AppendMathSubscript("x,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q")
                    .AppendMathSubscript("y,Ek").GetText())
                .Build()
                .AddCell(
                    pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M")
                    .AppendMathSubscript("x,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M")
                    .AppendMathSubscript("y,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M")
                    .AppendMathSubscript("z,Ek").GetText())
                .Build()
                .AddBottomLine();
        }

        /// <summary>
        /// The top header row skips the name and direction columns. It then spans 6, 1, 3 and 3
        /// columns with the coordinate, load, force and moment group titles, which must match the
        /// column indices used by the separator lines.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            table
                .AddTopLine()
                .SkipCells(2)
                .AddCell(pdfBuilder.Add.Text(geometryLanguage.Coordinates.UppercaseFirst() +
                                        ", m").TextStyle.Bold().Size(FontSize.FourteenHalfPoint)
                    .Return().Build())
                .VerticalAlignment(VerticalAlignment.Bottom)
                .ColumnSpan(6)
                .Build()
                .AddCell(
                    pdfBuilder.Add.Text(
                            mechanicsLanguage.Load.UppercaseFirst() + ", kN/m")
                        .TextStyle.Bold().Size(FontSize.FourteenHalfPoint).Return().Build())
                .VerticalAlignment(VerticalAlignment.Bottom)
                .ColumnSpan(1)
                .Build()
                .AddCell(pdfBuilder.Add.Text(
                        mechanicsLanguage.Force.UppercaseFirst() + " " +
                        mechanicsLanguage.Resultant + ", kN")
                    .TextStyle.Bold().Size(FontSize.FourteenHalfPoint).Return().Build())
                .VerticalAlignment(VerticalAlignment.Bottom)
                .ColumnSpan(3)
                .Build()
                .AddCell(pdfBuilder.Add.Text(
                        mechanicsLanguage.Moment.UppercaseFirst() + " " +
                        mechanicsLanguage.Resultant + ", kNm")
                    .TextStyle.Bold().Size(FontSize.FourteenHalfPoint).Return().Build())
                .VerticalAlignment(VerticalAlignment.Bottom)
                .ColumnSpan(3)
                .Build();
        }
    }
}

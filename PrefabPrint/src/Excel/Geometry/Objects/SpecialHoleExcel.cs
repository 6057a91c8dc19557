/*
 * Holds one row per edge of a hole in a shell for an Excel table. A row holds the shell's Guid and
 * name, the edge type, the start and end points and, for arcs, the radius, each rounded to three
 * decimals. SetHeaders writes eleven labels in property order, with the point index subscripted in
 * the coordinate headers. HeaderSize counts the public properties by reflection.
 */
using System;
using Common.Language.Default;
using Common.Language.Geometry;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace PrefabPrint.Excel.Geometry.Objects
{
    public class SpecialHoleExcel
    {
        public Guid ShellGuid { get; set; }

        public string ShellName { get; set; }

        public int HoleNumber { get; set; }

        public int LineIndex { get; set; }

        public string Type { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        public double Radius { get; set; }

        public string IsClockWise { get; set; }

        public SpecialHoleExcel()
        {

        }
        /// <summary>
        /// Each instance describes a single edge, read through its start and end points.
        /// </summary>
        public SpecialHoleExcel(IElement element, IEdge edge)
        {
            Common.Geometry.Point2D startPoint = edge.GetStartPoint2D();
            Common.Geometry.Point2D endPoint = edge.GetEndPoint2D();
            this.ShellGuid = element.Guid;
            this.ShellName = element.Name;
            this.X1 = startPoint.X.Round(3);
            this.Y1 = startPoint.Y.Round(3);
            this.X2 = endPoint.X.Round(3);
            this.Y2 = endPoint.Y.Round(3);
            this.Type = edge.EdgeType.ToString();

            // Radius is read only for arcs; for any other edge type it stays at 0.
            if (edge.EdgeType == EdgeType.Arc)
            {
                this.Radius = edge.Radius.Round(3);
            }
        }

        /// <summary>
        /// Returns 11, one for each public property and each header cell.
        /// </summary>
        public int HeaderSize()
        {
            return this.GetType().GetProperties().Length;
        }

        public void SetHeaders(IXLTable table)
        {
            DefaultLanguage defaultLanguage = new DefaultLanguage();
            GeometryLanguage geometryLanguage = new GeometryLanguage();
            ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
            ExcelLanguage language = new ExcelLanguage();
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Shell + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Shell + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = language.HoleNumber;
            table.HeadersRow().Cell(4).Value = language.LineIndex;
            table.HeadersRow().Cell(5).Value = defaultLanguage.Type.UppercaseFirst();

            // Columns 6 to 9 hold the start and end coordinates, in metres.
            this.SetSubscriptRowHeader(table, 6, "x1");
            this.SetSubscriptRowHeader(table, 7, "y1");
            this.SetSubscriptRowHeader(table, 8, "x2");
            this.SetSubscriptRowHeader(table, 9, "y2");
            
            table.HeadersRow().Cell(10).Value = geometryLanguage.Radius.UppercaseFirst() + " [m]";
            table.HeadersRow().Cell(11).Value = geometryLanguage.Direction.UppercaseFirst();
        }

        /// <summary>
        /// Writes headerPoint followed by " [m]" and lowers only the second character. Example: for
        /// "x1 [m]", Substring(1) sets "1 [m]" to subscript, then Substring(2) returns " [m]" to
        /// baseline, so only "1" stays lowered. The two steps must run in this order, because the
        /// second undoes part of the first.
        /// </summary>
        private void SetSubscriptRowHeader(IXLTable table, int columnIndex, string headerPoint)
        {
            IXLCell cell = table.HeadersRow().Cell(columnIndex);
            cell.Value = headerPoint + " [m]";
            cell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            cell.GetRichText().Substring(2).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
        }
    }
}

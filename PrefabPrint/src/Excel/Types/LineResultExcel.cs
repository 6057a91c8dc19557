/*
 * Holds one row of an edge line result table and labels the table it fills. Its public properties,
 * in declared order, become the 18 columns when a list of instances is inserted as a ClosedXML
 * table. SetHeaders then overwrites those 18 header cells by position with language-based captions
 * and subscript formatting. The numeric setters round on assignment, so stored values are already
 * rounded when the table is written.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;
using ClosedXML.Excel;

namespace PrefabPrint.Excel.Types
{
    public class LineResultExcel
    {
        private double value1;
        private double value2;
        private double x1;
        private double y1;
        private double z1;
        private double x2;
        private double y2;
        private double z2;
        private double designValue;
        private double utilization;

        public Guid ShellGuid { get; set; }
        public string ShellName { get; set; }
        public int LineIndex { get; set; }
        public string EdgeConnectionName { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public string LoadCombinationName { get; set; }
        public string LoadCombinationType { get; set; }
        public string ForceType { get; set; }

        /// <summary>
        /// Value1 and Value2 hold the line distribution's y1 and y2 end values, and the six
        /// coordinates are the 3D end points; all of them pass through Round(6) in the setter.
        /// </summary>
        public double Value1
        {
            get => value1;
            set => value1 = value.Round(6);
        }

        public double Value2
        {
            get => value2;
            set => value2 = value.Round(6);
        }

        public double X1
        {
            get => x1;
            set => x1 = value.Round(6);
        }

        public double Y1
        {
            get => y1;
            set => y1 = value.Round(6);
        }

        public double Z1
        {
            get => z1;
            set => z1 = value.Round(6);
        }

        public double X2
        {
            get => x2;
            set => x2 = value.Round(6);
        }

        public double Y2
        {
            get => y2;
            set => y2 = value.Round(6);
        }

        public double Z2
        {
            get => z2;
            set => z2 = value.Round(6);
        }

        /// <summary>
        /// The design value and utilization go through Round(3), a coarser step than the forces and
        /// coordinates.
        /// </summary>
        public double DesignValue
        {
            get => designValue;
            set => designValue = value.Round(3);
        }

        public double Utilization
        {
            get => utilization;
            set => utilization = value.Round(3);
        }

        /// <summary>
        /// Counts public properties by reflection, 18 on this class; adding a property changes this
        /// count and also the table columns.
        /// </summary>
        public int HeaderSize()
        {
            return GetType().GetProperties().Length;
        }

        /// <summary>
        /// Header cell numbers follow the property order: cells 1 to 8 are the identifying text
        /// columns, 9 and 10 the two values, 11 to 16 the end coordinates, 17 the design value and
        /// 18 the utilization. Moving or adding a property without changing these numbers puts
        /// captions over the wrong columns.
        /// </summary>
        public void SetHeaders(IXLTable table)
        {
            var def = new DefaultLanguage();
            var e = new ElementTypesLanguage();
            var mechanics = new MechanicsLanguage();
            var excel = new ExcelLanguage();
            table.HeadersRow().Cell(1).Value = e.Element.UppercaseFirst() + " Guid";
            table.HeadersRow().Cell(2).Value = e.Element.UppercaseFirst() + " " + def.Name;
            table.HeadersRow().Cell(3).Value = excel.LineIndex;
            table.HeadersRow().Cell(4).Value = def.EdgeConnection.UppercaseFirst() + " " + def.Name;
            table.HeadersRow().Cell(5).Value = mechanics.LoadCombination.UppercaseFirst() + " Guid";
            table.HeadersRow().Cell(6).Value = mechanics.LoadCombination.UppercaseFirst() + " " + def.Name;
            table.HeadersRow().Cell(7).Value = mechanics.LoadCombination.UppercaseFirst() + " " + def.Type;
            table.HeadersRow().Cell(8).Value = excel.ForceType;
            table.HeadersRow().Cell(9).Value = "q1";
            table.HeadersRow().Cell(10).Value = "q2";
            table.HeadersRow().Cell(11).Value = "x1 [m]";
            table.HeadersRow().Cell(12).Value = "y1 [m]";
            table.HeadersRow().Cell(13).Value = "z1 [m]";
            table.HeadersRow().Cell(14).Value = "x2 [m]";
            table.HeadersRow().Cell(15).Value = "y2 [m]";
            table.HeadersRow().Cell(16).Value = "z2 [m]";
            table.HeadersRow().Cell(17).Value = "qRd";
            table.HeadersRow().Cell(18).Value = "u";
            // Substring(1) formats from the second character to the end, so in q1 and q2 only the
            // digit is lowered.
            table.HeadersRow().Cell(9).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            table.HeadersRow().Cell(10).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;

            for (var columnIndex = 11; columnIndex < 17; columnIndex++)
            {
                SubScript(table, columnIndex);
            }

            // For qRd this lowers both R and d.
            table.HeadersRow().Cell(17).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
        }

        /// <summary>
        /// For a caption such as x1 [m], Substring(1) lowers everything after the x, and
        /// Substring(2) then returns everything after the digit to baseline, leaving only the 1 as
        /// a subscript.
        /// </summary>
        private static void SubScript(IXLTable table, int columnIndex)
        {
            var cell = table.HeadersRow().Cell(columnIndex);
            cell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            cell.GetRichText().Substring(2).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
        }
    }
}

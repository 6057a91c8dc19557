/*
 * Holds one row for a rectangular hole in a shell. A row holds the shell's Guid and name plus the
 * contour's 2D bounding box, given as minimum corner, width and height, each rounded to three
 * decimals. SetHeaders writes six labels in property order, and HeaderSize returns that same count
 * by reflection.
 */
using System;
using Common.Language.Default;
using Common.Language.Geometry;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace PrefabPrint.Excel.Geometry.Objects
{
    public class RectangularHoleExcel
    {
        public Guid ShellGuid { get; set; }

        public string ShellName { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public RectangularHoleExcel()
        {
            
        }
        /// <summary>
        /// Uses the bounding box, so any contour is stored as its enclosing rectangle. Example: a
        /// contour spanning (1, 2) to (4, 3.5) gives X 1, Y 2, Width 3 and Height 1.5.
        /// </summary>
        public RectangularHoleExcel(IElement element, IContour contour)
        {
            Common.Geometry.BoundingBox2D boundingBox = contour.GetBoundingBox2D();
            this.ShellGuid = element.Guid;
            this.ShellName = element.Name;
            this.X = boundingBox.MinimumPoint.X.Round(3);
            this.Y = boundingBox.MinimumPoint.Y.Round(3);
            this.Width = boundingBox.Size.X.Round(3);
            this.Height = boundingBox.Size.Y.Round(3);
        }

        /// <summary>
        /// There are six public properties, so this returns 6, matching the six header cells.
        /// </summary>
        public int HeaderSize()
        {
            return this.GetType().GetProperties().Length;
        }

        public void SetHeaders(IXLTable table)
        {
            DefaultLanguage defaultLanguage = new DefaultLanguage();
            ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
            Common.Language.VariableNames.VariableNamesLanguage variableNamesLanguage = new Common.Language.VariableNames.VariableNamesLanguage();
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Shell + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Shell + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = "x";
            table.HeadersRow().Cell(4).Value = "y";
            table.HeadersRow().Cell(5).Value = variableNamesLanguage.Width;
            table.HeadersRow().Cell(6).Value = variableNamesLanguage.Height;
        }
    }
}

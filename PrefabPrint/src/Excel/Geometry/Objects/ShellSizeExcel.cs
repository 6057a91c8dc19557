/*
 * Holds one row of shell size data for an Excel table: Guid, name, bounding-box width and height,
 * and the geometry's area, each rounded to three decimals. SetHeaders labels six columns in
 * property order, and HeaderSize counts the public properties.
 */
using System;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Language.Default;
using Common.Language.VariableNames;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PrefabPrint.Excel.Geometry.Objects
{
    public class ShellSizeExcel
    {
        public Guid ShellGuid { get; set; }
        
        public string ShellName { get; set; }
        
        public string Type { get; set; }
        
        public double Width { get; set; }
        
        public double Height { get; set; }
        
        public double Area { get; set; }

        public ShellSizeExcel(){}
        
        /// <summary>
        /// Width and height come from the bounding box, while Area is the geometry's own area, so
        /// Area can be less than Width × Height. Example: a 2 × 3 outline with a 1 × 1 corner cut
        /// out gives Width 2, Height 3 and Area 5.
        /// </summary>
        public ShellSizeExcel(IElementDefinition<ICoverMark> shell)
        {
            Common.Geometry.Point2D size = shell.Mark.Geometry.GetBoundingBox2D().Size;
            
            this.ShellGuid = shell.Element.Guid;
            this.ShellName = shell.Element.Name;
            this.Width = size.X.Round(3);
            this.Height = size.Y.Round(3);
            this.Area = shell.Mark.Geometry.Area().Round(3);
        }
        
        /// <summary>
        /// Returns 6, one for each public property and each header cell.
        /// </summary>
        public int HeaderSize()
        {
            return this.GetType().GetProperties().Length;
        }
        
        public void SetHeaders(IXLTable table)
        {
            DefaultLanguage defaultLanguage = new DefaultLanguage();
            ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
            VariableNamesLanguage variableNamesLanguage = new VariableNamesLanguage();
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Shell + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Shell + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = defaultLanguage.Type.UppercaseFirst();
            table.HeadersRow().Cell(4).Value = variableNamesLanguage.Width;
            table.HeadersRow().Cell(5).Value = variableNamesLanguage.Height;
            table.HeadersRow().Cell(6).Value = variableNamesLanguage.Area;
        }
    }
}

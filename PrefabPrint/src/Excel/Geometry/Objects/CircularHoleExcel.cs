/*
 * Holds one row describing a circular hole in a shell for an Excel table. A row holds the shell's
 * Guid and name plus a point and a radius taken from the hole's contour, each rounded to three
 * decimals. SetHeaders labels the five columns and HeaderSize counts them.
 */
using System;
using System.Linq;
using Common.Language.Default;
using Common.Language.Geometry;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace PrefabPrint.Excel.Geometry.Objects
{
    public class CircularHoleExcel
    {
        public Guid ShellGuid { get; set; }

        public string ShellName { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Radius { get; set; }

        public CircularHoleExcel()
        {

        }
        /// <summary>
        /// Reads only the contour's first edge and that edge's first point. First throws if the
        /// contour has no edge or the edge has no point.
        /// </summary>
        public CircularHoleExcel(IElement element, IContour contour)
        {
            IEdge circularEdge = contour.Edges.First();
            Common.Geometry.Point2D point = circularEdge.Points.First();

            this.ShellGuid = element.Guid;
            this.ShellName = element.Name;
            this.X = point.X.Round(3);
            this.Y = point.Y.Round(3);
            this.Radius = circularEdge.Radius.Round(3);
        }

        /// <summary>
        /// Counts the public properties by reflection. That is five here, matching the five header
        /// cells; any public property added later raises the count.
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
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Shell + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Shell + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = "x";
            table.HeadersRow().Cell(4).Value = "y";
            table.HeadersRow().Cell(5).Value = geometryLanguage.Radius.UppercaseFirst();
        }
    }
}

/*
 * Writes slab thickness in millimetres. A set of distinct thicknesses decides the format: none
 * writes nothing, one writes a single line, and several write a heading followed by every shell's
 * thickness in input order, repeats included. The input list is kept in the shells field, which
 * GetThickness and MultipleThickness read, so both depend on CreateThicknessInformation setting it
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using FluentPDF.Common;
using FluentPDF.File;

namespace PrefabPrint.Print.StoreyInformation.Text
{
    public class PdfStoreyThickness
    {
        private readonly IPdfBuilder pdfBuilder;
        private IList<IElementDefinition<ISlabMark>> shells;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        public PdfStoreyThickness(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateThicknessInformation(IList<IElementDefinition<ISlabMark>> inputShells)
        {
            shells = inputShells;
            var thickness = GetThickness();

            // An empty shell list gives an empty set and produces no output.
            if (thickness.Count < 1)
            {
                return;
            }

            if (thickness.Count < 2)
            {
                SingleThickness(thickness.First());
                return;
            }

            MultipleThickness();
        }

        private void SingleThickness(double thickness)
        {
            pdfBuilder.Add.Text(geometryLanguage.Thickness.UppercaseFirst()).AppendEqual().Append(thickness).Append(" mm").AddToDocumentHere();
        }

        private void MultipleThickness()
        {
            pdfBuilder.Add.Text(geometryLanguage.Thickness.UppercaseFirst() + ":").AddToDocumentHere();
            var text = pdfBuilder.Add.Text();
            var numberOfShellThicknesses = shells.Count();

            for (var index = 0; index < numberOfShellThicknesses; index++)
            {
                // The thickness is scaled by 1000 to match the mm label, as in GetThickness; for
                // example, 0.2 becomes 200.
                text.Append(shells[index].Mark.Thickness * 1000).Append(" mm");

                // A line break replaces the comma after indices 6, 12 and so on, so the first row
                // holds seven thicknesses and each later row six.
                if (index % 6 == 0 && 0 < index)
                {
                    text.AppendLine();
                }
                else if (numberOfShellThicknesses - 1 != index)
                {
                    text.Append(", ");
                }
            }

            text.AddToDocumentHere();
        }

        private HashSet<double> GetThickness()
        {
            var thickness = new HashSet<double>();

            foreach (var shellElementDefinition in shells)
            {
                // The set removes duplicates, so several shells that share a thickness count as
                // one.
                thickness.Add(shellElementDefinition.Mark.Thickness * 1000);
            }

            return thickness;
        }
    }
}

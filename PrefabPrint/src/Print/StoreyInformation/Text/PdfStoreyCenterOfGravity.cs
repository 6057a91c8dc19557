/*
 * Writes the x-direction center of gravity of each shell as a comma-separated list in metres. Each
 * value is measured from the minimum X of the first shell in the list. Because the caller sorts
 * shells by minimum X, that origin is the leftmost shell edge.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using FluentPDF.Common;
using FluentPDF.File;

namespace PrefabPrint.Print.StoreyInformation.Text
{
    public class PdfStoreyCenterOfGravity
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        public PdfStoreyCenterOfGravity(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateCenterOfGravityInformation(List<IElementDefinition<ISlabMark>> elementDefinitions)
        {
            // An empty list writes nothing, not even the heading; it also stops First from being
            // called on an empty collection.
            if (!elementDefinitions.Any())
            {
                return;
            }

            pdfBuilder.Add.Text(mechanicsLanguage.CenterOfGravity.UppercaseFirst() + " x-" + geometryLanguage.Direction + ":").AddToDocumentHere();
            var centerOfGravity = CenterOfGravityFromLeft(elementDefinitions.ToList());
            var numberOfUnitWeights = elementDefinitions.Count();
            var text = pdfBuilder.Add.Text();

            for (var index = 0; index < numberOfUnitWeights; index++)
            {
                text.Append(centerOfGravity[index]).Append(" m");

                // A line break replaces the comma after indices 6, 12 and so on. The first row
                // therefore holds seven values and each later row six.
                if (index % 6 == 0 && 0 < index)
                {
                    text.AppendLine();
                }
                else if (numberOfUnitWeights - 1 != index)
                {
                    text.Append(", ");
                }
            }

            text.AddToDocumentHere();
        }

        public static double GetCenterOfGravityShellElement(IElementDefinition<ICoverMark> shell)
        {
            return shell.Mark.Geometry.CenterOfGravity().X;
        }

        private static List<double> CenterOfGravityFromLeft(IReadOnlyCollection<IElementDefinition<ICoverMark>> shells)
        {
            var minX = shells.First().GetMinimumPoint2D().X;
            // Each value is the shell's minimum X offset from the reference plus its own
            // center-of-gravity X. For example, a reference of 2.0, a shell minimum of 5.0 and a
            // center of 1.5 give 4.5.
            return shells.Select(elementDefinition => elementDefinition.GetMinimumPoint2D().X - minX + GetCenterOfGravityShellElement(elementDefinition)).ToList();
        }
    }
}

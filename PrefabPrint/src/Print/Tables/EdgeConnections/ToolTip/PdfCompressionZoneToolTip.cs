/*
 * Builds the plain-text tooltip for an edge connection's compression zone. The first line pairs
 * the compression word with a break or no-break word, and the second compares the load with a
 * design value. DesignCompressionStressToolTip is the entry point. It uses HasCapacity, which
 * requires both sides to hold, and CalculationStressToolTip, which appends the design text from
 * DesignCompressionStressCalculationTextObject. That last step looks up the element's slab mark
 * through elementJoinedMarkService to add a stress and thickness breakdown.
 */
using System;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.Element;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace PrefabPrint.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfCompressionZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfCompressionZoneToolTip(IPdfBuilder pdfBuilder, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public string DesignCompressionStressToolTip(CompressionCapacity compression, CompressionCapacity otherCompression)
        {
            // A null compression or a load below 0.01 (for example 0.005) yields an empty string,
            // so no tooltip is shown.
            if (compression == null || compression.GetLoad() < Math.Pow(10, -2))
            {
                return "";
            }
            return new StringBuilder()
                .AppendLine(mechanicsLanguage.Compression.UppercaseFirst() + " - " +
                                Capacity(HasCapacity(compression, otherCompression)))
                .AppendLine(CalculationStressToolTip(compression, otherCompression))
                .ToString();
        }

        private string CalculationStressToolTip(CompressionCapacity compression,
            CompressionCapacity otherCompression)
        {
            // The sign reads " < " only when HasCapacity holds for both sides; any failing side
            // shows " > ".
            var capacity = " > ";
            if (HasCapacity(compression, otherCompression))
            {
                capacity = " < ";
            }

            return pdfBuilder.Add.Text()
                .Append(compression.GetLoad()).Append(" kN/m")
                .Append(" " + capacity + " ")
                .Append(DesignCompressionStressCalculationTextObject(compression, otherCompression))
                .GetStringBuilder().ToString();
        }

        private string DesignCompressionStressCalculationTextObject(CompressionCapacity compression,
            CompressionCapacity otherCompression)
        {
            // The slab is matched by element Guid and is null when no shell mark exists for that
            // element. In that case only the kN/m value is printed.
            var slab = elementJoinedMarkService.GetPhysicalShellMarks().FirstOrDefault(x => x.Element.Guid == compression.GetElementGuid());
            
            // The side with the smaller design value governs. For example, 120 against 90 picks
            // otherCompression (90), and a tie keeps compression.
            var designValue =
                otherCompression == null ? compression :
                (otherCompression.GetDesignValue() < compression.GetDesignValue() ?
                    otherCompression : compression);

            if (slab == null)
            {
                return pdfBuilder.Add.Text().Append(designValue.GetDesignValue()).Append(" kN/m").GetStringBuilder()
                    .ToString();
            }

            var pdf = pdfBuilder.Add.Text().Append(designValue.GetDesignValue()).Append(" kN/m");
            
            // The stress breakdown is added only while the design value is below the plastic
            // limit.
            if (designValue.GetDesignValue() < designValue.GetPlasticLimit())
            {
                // kN/m divided by thickness in metres gives kPa, and /1000 gives MPa. For example,
                // 90 / 0.2 / 1000 = 0.45 MPa, shown as 0.45 MPa · 200 mm.
                pdf.AppendEqual().Append(designValue.GetDesignValue() / slab.Mark.Thickness / 1000).Append(" MPa").Append(" · ").Append(slab.Mark.Thickness*1000).Append(" mm");
            }

                return pdf.GetStringBuilder().ToString();
        }

        private string Capacity(bool hasCapacity)
        {
            if (!hasCapacity)
            {
                return mechanicsLanguage.Break;
            }

            return mechanicsLanguage.NoBreak;
        }

        /// <summary>
        /// A null otherCompression counts as having capacity, so a one-sided edge depends only on
        /// compression.
        /// </summary>
        private bool HasCapacity(IEdgeCapacity compression, IEdgeCapacity otherCompression)
        {
            return compression.HasCapacity() && (otherCompression == null || otherCompression.HasCapacity());
        }
    }
}

/*
 * Fluent builder that turns an effective length plus either a line-load value or a resultant into
 * a short tag, labelled q/Q for loads or v/V for shear. The two value setters exclude each other,
 * so the tag shows at most one value line.
 */
using System;
using Common.Builders.Forces;
using Common.Builders.Size;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    public class PdfLineLoadTags : ILengthBuilder<PdfLineLoadTags>, IResultantValueBuilder<PdfLineLoadTags>, ILineLoadValueBuilder<PdfLineLoadTags>
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Stays 0 if SetLength is never called, and it is then printed as zero.
        /// </summary>
        private double lineLoadLength;
        private double? resultantValue;
        private double? lineLoadValue;

        public PdfLineLoadTags(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Builds the normal load tag, taking the line-load value before the resultant.
        /// </summary>
        public string GetLineLoadString()
        {
            if (this.lineLoadValue.HasValue)
            {
                return pdfBuilder.Add.Text("")
                    .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(this.lineLoadLength).AppendLine(" m")
                    .AppendMath("q").AppendEqual().Append(this.lineLoadValue.Value).Append(" kN/m").GetText();
            }
            if (this.resultantValue.HasValue)
            {
                return pdfBuilder.Add.Text("")
                    .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(this.lineLoadLength).AppendLine(" m")
                    .AppendMath("Q").AppendEqual().Append(this.resultantValue.Value).Append(" kN").GetText();
            }
            // Neither value is set, so there is no tag text.
            return "";
        }

        /// <summary>
        /// Same layout as GetLineLoadString but with the shear symbols v and V.
        /// </summary>
        public string GetShearString()
        {
            if (this.lineLoadValue.HasValue)
            {
                return pdfBuilder.Add.Text("")
                    .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(this.lineLoadLength).AppendLine(" m")
                    .AppendMath("v").AppendEqual().Append(this.lineLoadValue.Value).Append(" kN/m").GetText();
            }
            if (this.resultantValue.HasValue)
            {
                return pdfBuilder.Add.Text("")
                    .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(this.lineLoadLength).AppendLine(" m")
                    .AppendMath("V").AppendEqual().Append(this.resultantValue.Value).Append(" kN").GetText();
            }
            // Neither value is set, so there is no tag text.
            return "";
        }

        public PdfLineLoadTags SetLength(double length)
        {
            this.lineLoadLength = length;
            return this;
        }

        /// <summary>
        /// Clears any line-load value, so the last setter called decides which value the tag shows.
        /// </summary>
        public PdfLineLoadTags SetResultantValue(double value)
        {
            this.lineLoadValue = null;
            this.resultantValue = value;
            return this;
        }

        /// <summary>
        /// Clears any resultant, so a later SetResultantValue is needed to switch back.
        /// </summary>
        public PdfLineLoadTags SetLineLoadValue(double value)
        {
            this.resultantValue = null;
            this.lineLoadValue = value;
            return this;
        }
    }
}

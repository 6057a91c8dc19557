/*
 * Builds the tension zone tooltip. The first line pairs the tension word with break or no-break,
 * and the second compares the load with the plastic limit of the weaker side. The result is empty
 * when the tension is null, its load is below 0.01, or it has no plastic limit.
 */
using System;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions.Capacity;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace PrefabPrint.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfTensionZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfTensionZoneToolTip(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string DesignTensionStressToolTip(TensionCapacity tension, TensionCapacity otherTension)
        {
            if (tension == null || tension.GetLoad() < Math.Pow(10, -2))
            {
                return "";
            }

            if (tension.HasPlasticLimit())
            {
                return new StringBuilder()
                    .AppendLine(mechanicsLanguage.Tension.UppercaseFirst() + " - " + Capacity(tension.HasCapacity()))
                    .AppendLine(TensionToolTip(tension, otherTension))
                    .ToString();
            }

            return "";
        }

        private string TensionToolTip(TensionCapacity tension, TensionCapacity otherTension)
        {
            // The sign depends only on this tension's own capacity, while the printed numbers come
            // from the weaker side.
            string capacity = tension.HasCapacity() ? " < " : " > ";
            // The weaker side is the one with the lower plastic limit. For example, 40 against 35
            // picks otherTension, and a tie keeps tension.
            var weakerTension = otherTension == null ? tension : (otherTension.GetPlasticLimit() < tension.GetPlasticLimit() ? otherTension : tension);
            return pdfBuilder.Add.Text().Append(weakerTension.GetLoad()).Append(" kN/m").Append(capacity)
                .Append(weakerTension.GetPlasticLimit()).Append(" kN/m")
                .GetText();
        }

        private string Capacity(bool hasCapacity)
        {
            // Missing capacity maps to the break wording; otherwise the no-break wording is used.
            if (!hasCapacity)
            {
                return mechanicsLanguage.Break;
            }

            return mechanicsLanguage.NoBreak;
        }
    }
}

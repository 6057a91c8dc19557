/*
 * Formats the text lines of the sliding (shear) zone tooltip for a ReactionShearLoad2D. These
 * lines are the acting load, the design resistance, any extra anchorage force and the
 * plastic-limit label. Each public method stands alone and returns a string built through
 * pdfBuilder. Design picks one of three formulas: the concrete upper shear limit, a plain plastic
 * limit times length, or normal force times friction coefficient. concreteDesignValues supplies
 * material factors only for the upper-limit formula.
 */
using System;
using Common.ExtensionMethods.Geometry;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Rotation2D.Reactions;
using Domain.Services.Material.Concrete;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace PrefabPrint.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfSlidingZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IConcreteDesignValues concreteDesignValues;

        public PdfSlidingZoneToolTip(IPdfBuilder pdfBuilder, IConcreteDesignValues concreteDesignValues)
        {
            this.pdfBuilder = pdfBuilder;
            this.concreteDesignValues = concreteDesignValues;
        }

        public string Load(ReactionShearLoad2D load)
        {
            // The shear per unit length is shown as an absolute value. For example, 25 kN/m · 2 m
            // = 50 kN, where the total comes from the load segment's resultant.
            return pdfBuilder.Add.Text()
                .Append(Math.Abs(load.GetShearForcePerUnitLength())).Append(" kN/m · ")
                .Append(load.GetLength()).Append(" m")
                .AppendEqual()
                .Append(load.LoadSegment.GetResultantAbsolute()).Append(" kN")
                .GetStringBuilder().ToString();
        }

        public string Design(ReactionShearLoad2D load)
        {
            var minimumDesignValue = load.GetPlasticLimit();
            // For example, a plastic limit of 30 kN/m over 2 m gives 60 kN. This value is used
            // only in the equal-limits branch.
            var designValue =
                minimumDesignValue * load.GetLength();

            // The upper shear limit takes precedence over both other formulas.
            if (load.IsShearLimitUpperLimit())
            {
                return UpperShearLimit(load);
            }

            // The plastic limit and the minimum design value are treated as equal within 0.001.
            // The text then shows the per-metre value times the length.
            if (Math.Abs(load.GetPlasticLimit() - load.GetMinimumDesignValue()) < Math.Pow(10, -3))
            {
                return pdfBuilder.Add.Text()
                    .Append(designValue).Append(" kN")
                    .AppendEqual()
                    .Append(minimumDesignValue).Append(" kN/m")
                    .Append(" · ").Append(load.GetLength()).Append(" m")
                    .GetStringBuilder()
                    .ToString();
            }

            // Otherwise the friction form is shown: minimum design value × length equals normal
            // resultant · friction coefficient.
            return pdfBuilder.Add.Text()
                .Append(load.GetMinimumDesignValue() * load.GetLength()).Append(" kN")
                .AppendEqual()
                .Append(load.NormalLoad.GetResultantAbsolute()).Append(" kN")
                .Append(" · ").Append(load.GetFrictionCoefficient())
                .GetStringBuilder()
                .ToString();
        }

        private string UpperShearLimit(ReactionShearLoad2D load)
        {
            var slab = load.GetElement().CastMark<ISlabMark>();
            // Prints 0.5 · effectiveness factor · design compression value (MPa) · slab thickness
            // (m) · length (m). The material comes from the slab mark, and the compression value
            // depends on the load combination.
            return pdfBuilder.Add.Text()
                .Append(load.UpperShearLimit() * load.GetLength()).Append(" kN")
                .AppendEqual()
                .Append(0.5)
                .Append(" · ").Append(concreteDesignValues.EffectivenessFactor(slab.Material))
                .Append(" · ").Append(concreteDesignValues.DesignCompressionZoneValue(slab.Material,
                    load.LoadCombinationGuid)).Append(" MPa")
                .Append(" · ")
                .Append(load.GetElement().CastMark<ISlabMark>().Thickness).Append(" m")
                .Append(" · ").Append(load.GetLength()).Append(" m")
                .GetStringBuilder()
                .ToString();
        }

        public string AdditionalAnchorageToolTip(ReactionShearLoad2D load)
        {
            var structuralActionLoad = load.LoadSegment.GetResultantAbsolute();
            // The anchorage force is the load not covered by the minimum design value, divided by
            // friction. For example, (80 − 60) / 0.5 = 40 kN.
            var anchorageLoad =
                (structuralActionLoad - Math.Abs(load.GetMinimumDesignValue() * load.GetLength())) /
                load.GetFrictionCoefficient();

            // The threshold follows the PDF rounding setting. With 2 decimals, anything under 0.01
            // kN returns an empty string.
            if (Math.Abs(anchorageLoad) < Math.Pow(10,-1*pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return "";
            }
            return pdfBuilder.Add.Text()
                .AppendMath("T").AppendMathSubscript("Rd").AppendEqual().AppendMath("(")
                .Append(structuralActionLoad).Append(" kN")
                .Append(" - ")
                .Append(load.GetMinimumDesignValue() * load.GetLength()).Append(" kN")
                .Append(")")
                .Append(" / ")
                .Append(load.GetFrictionCoefficient())
                .AppendEqual()
                .Append(anchorageLoad).Append(" kN")
                .GetStringBuilder()
                .ToString();
        }

        public string PlasticLimitObject(double shearLimitValue)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Rd").AppendEqual()
                .Append(shearLimitValue).Append(" kN/m")
                .GetText();
        }
    }
}

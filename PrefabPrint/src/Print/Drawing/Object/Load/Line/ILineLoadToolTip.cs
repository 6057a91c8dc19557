/*
 * Builds the tooltip text for line loads in the PDF. PdfLineMomentToolTip covers distributed
 * moments and PdfLineLoadToolTip covers distributed forces or shear. Each public entry first asks
 * the print settings repository whether tooltips are wanted and returns null if not. Otherwise it
 * copies the load's endpoints and values into fields, picks a constant or a variable layout, and
 * returns the text of ForceTip. Every layout calls CreateLoadPoints first, because that method
 * creates a fresh ForceTip holding the geometry header. The load values and then the resultant are
 * appended after it, so each call overwrites the state left by the previous one.
 */
using Common.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using System;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    /// <summary>
    /// Tooltip for a line moment: it prints the endpoints, the effective length, the moment
    /// magnitudes in kNm/m and the absolute resultant in kNm.
    /// </summary>
    public class PdfLineMomentToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        /// <summary>
        /// Set from buildingSelector on each ToolTip call; CreateLoadPoints reads the bounding box
        /// through this field.
        /// </summary>
        private IBuildingSelector buildingSelection;
        private ILineSegment2DLoad2D lineSegment2DLoad;
        /// <summary>
        /// Null until the first tooltip is built; CreateLoadPoints replaces it with a new text
        /// builder on every call.
        /// </summary>
        protected IRegularTextBuilder ForceTip;

        public PdfLineMomentToolTip(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public string ToolTip(ILineSegment2DLoad2D inputLineSegment2DLoad)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }
            this.buildingSelection = this.buildingSelector;
            this.lineSegment2DLoad = inputLineSegment2DLoad;

            // Constancy is judged with the decimal rounding from the PDF settings, not with a
            // fixed tolerance as in PdfLineLoadToolTip.
            if (inputLineSegment2DLoad.LoadSegment.IsForceConstant(this.pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                this.ConstantLoadToolTip();
            }
            else
            {
                this.VariableLoadToolTip();
            }
            return this.ForceTip.GetText();
        }

        private void CreateLoadPoints()
        {
            // Endpoints are shifted so the minimum corner of the building's bounding box
            // (anchorage excluded) becomes the origin, and Subtract works on a deep copy of each
            // point. For example, start (12.0, 4.5) with minimum (10.0, 2.0) prints as P1 = (2.0,
            // 2.5).
            Point2D relativeStartPoint = this.lineSegment2DLoad.Location.GetStartPoint().DeepCopy().Subtract(buildingSelection.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            Point2D relativeEndPoint = this.lineSegment2DLoad.Location.GetEndPoint().DeepCopy().Subtract(buildingSelection.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            // Starts a new builder with the capitalised geometry heading; the ?? "" passes an
            // empty heading if UppercaseFirst returns null.
            this.ForceTip = this.pdfBuilder.Add.Text(this.geometryLanguage.Geometry.UppercaseFirst() ?? "").AppendLine();
            this.ForceTip.AppendMath("P").AppendMathSubscript("1").AppendEqual().AppendPointInParentheses(relativeStartPoint.X, relativeStartPoint.Y, " m").AppendLine()
                 .AppendMath("P")
                 .AppendMathSubscript("2")
                 .AppendEqual()
                 .AppendPointInParentheses(relativeEndPoint.X, relativeEndPoint.Y, "m").AppendLine()
                 .AppendMath("L")
                 .AppendMathSubscript("eff")
                 .AppendEqual()
                 .Append(this.lineSegment2DLoad.GetLength())
                 .AppendLine(" m");
        }

        private void CreateResultant()
        {
            // Always the absolute resultant, so the sign of the moment never shows.
            this.ForceTip.AppendMath("M")
                     .AppendEqual()
                     .Append(this.lineSegment2DLoad.LoadSegment.GetResultantAbsolute())
                     .Append(" kNm");
        }

        private void VariableLoadToolTip()
        {
            this.CreateLoadPoints();
            // Both end values are printed as magnitudes through Math.Abs, so a load running from
            // -3 to 5 shows m1 = 3 and m2 = 5.
            this.ForceTip.AppendLine(this.mechanicsLanguage.Load.UppercaseFirst())
                     .AppendMath("m")
                     .AppendMathSubscript("1")
                     .AppendEqual()
                     .Append(Math.Abs(this.lineSegment2DLoad.LoadSegment.GetStartValue()))
                     .Append(" kNm/m")
                     .AppendLine()
                     .AppendMath("m")
                     .AppendMathSubscript("2")
                     .AppendEqual()
                     .Append(Math.Abs(this.lineSegment2DLoad.LoadSegment.GetEndValue()))
                     .AppendLine(" kNm/m");
            this.CreateResultant();
        }

        private void ConstantLoadToolTip()
        {
            this.CreateLoadPoints();
            // Only the start value is printed, since the rounding check above found both ends
            // equal.
            this.ForceTip.AppendLine(this.mechanicsLanguage.Load.UppercaseFirst())
                     .AppendMath("m")
                     .AppendEqual()
                     .Append(Math.Abs(this.lineSegment2DLoad.LoadSegment.GetStartValue()))
                     .AppendLine(" kNm/m");
            this.CreateResultant();
        }
    }

    /// <summary>
    /// Tooltip for a line force. It prints Q or V, depending on isShearForce, with values in kN/m
    /// and a resultant in kN, and it takes either 3D line loads or 2D load segments.
    /// </summary>
    public class PdfLineLoadToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Picks the symbols: V and v for shear, Q and q otherwise; the variable layout prints q1
        /// and q2 in both cases.
        /// </summary>
        private bool isShearForce;
        protected IRegularTextBuilder ForceTip;
        /// <summary>
        /// When true, end values are printed as magnitudes; the 3D entries set it false and the 2D
        /// entry defaults it to true.
        /// </summary>
        protected bool AbsoluteCompression;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private Point2D startPoint;
        private Point2D endPoint;
        private double startValue;
        private double endValue;
        private double resultant;

        public PdfLineLoadToolTip(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public string ToolTip(ILineLoad3D lineLoad)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            // Both flags are reset so settings from an earlier call don't carry into this one.
            this.isShearForce = false;
            this.AbsoluteCompression = false;
            this.startPoint = lineLoad.GetStartPoint().DeepCopy();
            this.endPoint = lineLoad.GetEndPoint().DeepCopy();
            this.startValue = lineLoad.StartValue;
            this.endValue = lineLoad.EndValue;

            // Endpoints and their values are swapped together so that each value stays with its
            // own point and P1 is printed as the left, or equally placed but lower, end.
            if (this.IsPointOrderWrong())
            {
                this.startPoint = lineLoad.GetEndPoint();
                this.endPoint = lineLoad.GetStartPoint();
                this.startValue = lineLoad.EndValue;
                this.endValue = lineLoad.StartValue;
            }

            // The resultant comes straight from the load and does not depend on the swap.
            this.resultant = lineLoad.GetResultant();

            return this.GetToolTip();
        }

        /// <summary>
        /// Same steps as ToolTip for a 3D load, except that the output uses shear symbols.
        /// </summary>
        public string ToolTipShear(ILineLoad3D lineLoad)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            this.isShearForce = true;
            this.AbsoluteCompression = false;
            this.startPoint = lineLoad.GetStartPoint().DeepCopy();
            this.endPoint = lineLoad.GetEndPoint().DeepCopy();
            this.startValue = lineLoad.StartValue;
            this.endValue = lineLoad.EndValue;

            if (this.IsPointOrderWrong())
            {
                this.startPoint = lineLoad.GetEndPoint();
                this.endPoint = lineLoad.GetStartPoint();
                this.startValue = lineLoad.EndValue;
                this.endValue = lineLoad.StartValue;
            }
            this.resultant = lineLoad.GetResultant();

            return this.GetToolTip();
        }

        /// <summary>
        /// 2D segments are shifted relative to the building's bounding-box minimum and are not
        /// reordered. With absoluteCompression true, the values and the resultant are printed as
        /// magnitudes.
        /// </summary>
        public string ToolTip(ILineSegment2DLoad2D inputLineSegment2DLoad, bool inputsShearForce, bool absoluteCompression = true)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            this.isShearForce = inputsShearForce;
            this.AbsoluteCompression = absoluteCompression;
            this.startPoint = inputLineSegment2DLoad.Location.GetStartPoint().DeepCopy().Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            this.endPoint = inputLineSegment2DLoad.Location.GetEndPoint().DeepCopy().Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            this.startValue = inputLineSegment2DLoad.LoadSegment.GetStartValue();
            this.endValue = inputLineSegment2DLoad.LoadSegment.GetEndValue();
            this.resultant = absoluteCompression ? inputLineSegment2DLoad.LoadSegment.GetResultantAbsolute() : inputLineSegment2DLoad.LoadSegment.GetResultant();

            return this.GetToolTip();
        }

        private bool IsPointOrderWrong()
        {
            // The end lies left of the start by more than 0.001. For example, start (5, 0) and end
            // (2, 0) are swapped.
            if (this.endPoint.X < this.startPoint.X - Math.Pow(10, -3))
            {
                return true;
            }

            // For near-vertical lines, where X differs by less than 0.001, the lower point goes
            // first. Start (1, 3) and end (1.0005, 1) give a difference of 0.0005, and 1 < 2.999,
            // so they are swapped.
            if (Math.Abs(this.startPoint.X - this.endPoint.X) < Math.Pow(10, -3) && this.endPoint.Y < this.startPoint.Y - Math.Pow(10, -3))
            {
                return true;
            }

            return false;
        }

        private string GetToolTip()
        {
            // Ends within 1e-6 count as constant; 2.5 and 2.5000004 print as a single value.
            if (Math.Abs(this.startValue - this.endValue) < Math.Pow(10, -6))
            {
                this.ConstantLoadToolTip();
            }
            else
            {
                this.VariableLoadToolTip();
            }
            return this.ForceTip.GetText();
        }

        private void CreateLoadPoints()
        {
            // Must run before any other append, because it creates ForceTip.
            this.ForceTip = this.pdfBuilder.Add.Text(this.geometryLanguage.Geometry.UppercaseFirst() ?? "").AppendLine();
            this.ForceTip.AppendMath("P").AppendMathSubscript("1").AppendEqual().AppendPointInParentheses(this.startPoint.X, this.startPoint.Y, " m").AppendLine()
                 .AppendMath("P")
                 .AppendMathSubscript("2")
                 .AppendEqual()
                 .AppendPointInParentheses(this.endPoint.X, this.endPoint.Y, "m").AppendLine()
                 .AppendMath("L")
                 .AppendMathSubscript("eff")
                 .AppendEqual()
                 .Append(new Point2D(this.startPoint, this.endPoint).GetLength())
                 .AppendLine(" m");
        }

        private void CreateResultant()
        {
            // The resultant is printed as stored; only the 2D entry with absoluteCompression makes
            // it a magnitude.
            this.ForceTip.AppendMath(this.isShearForce ? "V" : "Q")
                     .AppendEqual()
                     .Append(this.resultant)
                     .Append(" kN");
        }

        private void VariableLoadToolTip()
        {
            this.CreateLoadPoints();
            // The variable layout always uses q1 and q2, even for shear.
            this.ForceTip.AppendLine(this.mechanicsLanguage.Load.UppercaseFirst())
                     .AppendMath("q")
                     .AppendMathSubscript("1")
                     .AppendEqual()
                     .Append(this.AbsoluteCompression ? Math.Abs(this.startValue) : startValue)
                     .Append(" kN/m")
                     .AppendLine()
                     .AppendMath("q")
                     .AppendMathSubscript("2")
                     .AppendEqual()
                     .Append(this.AbsoluteCompression ? Math.Abs(this.endValue) : this.endValue)
                     .AppendLine(" kN/m");
            this.CreateResultant();
        }

        private void ConstantLoadToolTip()
        {
            this.CreateLoadPoints();
            this.ForceTip.AppendLine(this.mechanicsLanguage.Load.UppercaseFirst())
                     .AppendMath(this.isShearForce ? "v" : "q")
                     .AppendEqual()
                     .Append(this.AbsoluteCompression ? Math.Abs(this.startValue) : this.startValue)
                     .AppendLine(" kN/m");
            this.CreateResultant();
        }
    }
}

/*
 * Builds tool tip text for point loads: each call starts a fresh text with P and the point's
 * coordinates, then appends the force or moment value. The text is kept in the shared ForceTip
 * field, so AddPointToToolTip must run before anything is appended, and each call replaces the
 * previous text.
 */
using System;
using Common.Geometry;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace PrefabPrint.Print.Drawing.Object.Load.Point
{
    public class PdfPointLoadToolTip
    {

        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfTextCoordinatePoint pdfTextCoordinatePoint;

        protected IRegularTextBuilder ForceTip;

        public PdfPointLoadToolTip(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfTextCoordinatePoint pdfTextCoordinatePoint)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pdfTextCoordinatePoint = pdfTextCoordinatePoint;
        }

        public string ForceToolTip(Point2D force, Point2D point)
        {
            var editAllow = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();

            // Force tips can be turned off by the print setting, in which case this returns null;
            // MomentToolTip does not consult this setting.
            if (!editAllow)
            {
                return null;
            }

            AddPointToToolTip(point);

            CreatePointForce(force);

            return ForceTip.GetText();
        }

        public string MomentToolTip(double momentLoad, Point2D point)
        {
            AddPointToToolTip(point);

            return ForceTip.AppendMath("M").AppendEqual().Append(Math.Abs(momentLoad)).Append(" kNm").GetText();
        }

        private void AddPointToToolTip(Point2D point)
        {
            ForceTip = pdfBuilder.Add.Text("").AppendMath("P");

            ForceTip = pdfTextCoordinatePoint.Create(point, ForceTip).AppendLine();
        }

        private void CreatePointForce(Point2D force)
        {
            // A force along Y only is shown as one magnitude, so (0, -5) gives Q = 5 kN. Any other
            // force shows both absolute components, so (3, -4) lists 3 and 4 in kN.
            if (force.IsOneDirection(Direction2D.AlongY))
            {
                ForceTip.AppendMath("Q").AppendEqual().Append(force.GetLength()).Append(" kN");
                return;
            }

            var roundedForceValue = force.DeepCopy().Abs();

            ForceTip.AppendMath("Q").AppendEqual().AppendPointInParentheses(roundedForceValue.X, roundedForceValue.Y, "kN");
        }
    }
}

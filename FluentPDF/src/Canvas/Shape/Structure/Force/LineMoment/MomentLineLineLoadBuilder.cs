/*
 * Builds and draws a line moment load as rows of double arrowheads along the segment from the
 * start point to the end point. When loadBothSides is false it draws one row whose direction
 * follows the signs of the values; when it is true it draws two rows offset 2.5 to either side of
 * the segment, pointing opposite ways. The fluent setters only store fields: points are converted
 * from points to millimetres and shifted by the current offset when set. Construct must run first
 * to bind the canvas object and create the Action. Create shifts the points by the canvas offset,
 * places the optional multileader at the midpoint, opens the layer, adds a named destination if
 * one is set, and draws through OneSide or DifferentSignValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Layer;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineMoment
{
    internal class MomentLineLineLoadBuilder : IMomentLineLoadBuilder, ICanvasObject
    {
        private CanvasObject canvasObject;
        internal string ReferenceNameForThis;
        private string layerName;

        private PdfPoint startPoint;
        private PdfPoint endPoint;
        private double startValue = 0;
        private double endValue = 0;
        private Color color = Enum.Color.Blue;

        /// <summary>
        /// Chooses two parallel rows of arrows on either side of the segment instead of one row on
        /// it; this also widens the corners and the tooltip.
        /// </summary>
        private bool loadBothSides = false;

        private FluentPDF.Action.Action<IMomentLineLoadBuilder> action;
        private ForceMultiLeaderBuilder<IMomentLineLoadBuilder> multiLeader;

        public IAction<IMomentLineLoadBuilder> Action => action;

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point;
            return this;
        }

        public IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>> StartPoint(double x, double y)
        {
            // Multiplies each coordinate by the conversion factor, then translates by the current
            // offset; a later call replaces the point.
            this.startPoint = new PdfPoint(x * Conversion.PointToMillimeter, y * Conversion.PointToMillimeter).Translate(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>> EndPoint(double x, double y)
        {
            this.endPoint = new PdfPoint(x * Conversion.PointToMillimeter, y * Conversion.PointToMillimeter).Translate(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IEndValueBuilder<IMomentLineLoadBuilder> StartValue(double value)
        {
            this.startValue = value;
            return this;
        }

        public IMomentLineLoadBuilder EndValue(double value)
        {
            this.endValue = value;
            return this;
        }

        public IMomentLineLoadBuilder Color(Enum.Color inputColor)
        {
            this.color = inputColor;
            return this;
        }

        public IMomentLineLoadBuilder ReferenceForThis(string referenceName)
        {
            this.ReferenceNameForThis = referenceName;
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public PdfPoint LeftLowerCorner()
        {
            PdfPoint leftLowerCorner;
            if (!loadBothSides)
            {
                // Works on a copy so the component-wise minimum with endPoint does not alter
                // startPoint.
                leftLowerCorner = startPoint.DeepCopy().MinimumSize(endPoint);
                return leftLowerCorner;
            }
            // Folds the four shifted endpoints from both sides into one component-wise minimum;
            // the first point is already a copy from GetParallelPoints, so the stored points stay
            // unchanged.
            var corners = GetParallelPoints(2.5);
            corners.AddRange(GetParallelPoints(-2.5));
            leftLowerCorner = corners.First();
            foreach (var point in corners.Skip(1))
            {
                leftLowerCorner.MinimumSize(point);
            }
            return leftLowerCorner;
        }

        public PdfPoint RightTopCorner()
        {
            PdfPoint rightTopCorner;
            if (!loadBothSides)
            {
                rightTopCorner = startPoint.DeepCopy().MaximumSize(endPoint);
                return rightTopCorner;
            }
            // Mirrors LeftLowerCorner, taking the component-wise maximum of the four shifted
            // endpoints.
            var corners = GetParallelPoints(2.5);
            corners.AddRange(GetParallelPoints(-2.5));
            rightTopCorner = corners.First();
            foreach (var point in corners.Skip(1))
            {
                rightTopCorner.MaximumSize(point);
            }
            return rightTopCorner;
        }

        public IMomentLineLoadBuilder AddToLayer(string layer)
        {
            this.layerName = layer;
            return this;
        }

        public IForceMultiLeaderBuilder<IMomentLineLoadBuilder> AddMultiLeader()
        {
            multiLeader = new ForceMultiLeaderBuilder<IMomentLineLoadBuilder>(canvasObject, this);
            return this.multiLeader;
        }

        public IForceMultiLeaderBuilder<IMomentLineLoadBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<IMomentLineLoadBuilder>(canvasObject, this, groupName);
            return this.multiLeader;
        }

        public void Create()
        {
            LayerService layerService = canvasObject.GetLayerService();
            PdfCanvas pdfCanvas = layerService.GetPdfCanvas();

            var offset = canvasObject.CanvasBuilder.Offset;
            LeftLowerCorner().Translate(offset);
            RightTopCorner().Translate(offset);
            // Shifts the stored endpoints themselves by the canvas offset before drawing, so
            // corner queries made after Create see the shifted points.
            startPoint.Translate(offset, false);
            endPoint.Translate(offset, false);

            if (multiLeader != null)
            {
                // Midpoint is start plus half the start-to-end vector, and the support vector is
                // the unit normal; for start (0,0) and end (4,0) that gives (2,0) and a normal
                // perpendicular to the x axis.
                PdfPoint midPoint = startPoint.DeepCopy().Translate(new PdfPoint(startPoint, endPoint).Scale(0.5));
                PdfPoint supportVector = new PdfPoint(startPoint, endPoint).PerpendicularCounterClockwise().ConvertToUnitVector();
                // midPoint is translated back by the offset, since the leader is added to the canvas
                // and subtracts the offset itself when drawn.
                this.multiLeader.AddToCanvas(midPoint.Translate(offset), supportVector);
            }

            layerService.BeginLayer(this.layerName);
            pdfCanvas.SaveState();

            // The destination covers the box spanned by the two endpoints, without the 2.5 side
            // offset used for both-sided loads.
            if (!String.IsNullOrEmpty(this.ReferenceNameForThis))
            {
                var lowerLeft = startPoint.DeepCopy().MinimumSize(endPoint);
                var upperRight = startPoint.DeepCopy().MaximumSize(endPoint);
                ActionCreator.CreateDestination(canvasObject.PdfBuilder, lowerLeft, upperRight, this.ReferenceNameForThis);
            }

            if (!loadBothSides)
            {
                // SameSign guarantees that a negative start value means both values are negative;
                // the row is then drawn from end to start, otherwise from start to end.
                if (SameSign())
                {
                    if (startValue < 0)
                    {
                        OneSide(pdfCanvas, endPoint, startPoint);
                    }
                    else
                    {
                        OneSide(pdfCanvas, startPoint, endPoint);
                    }
                }
                else
                {
                    // Mixed signs split the row at the point where the load passes zero.
                    DifferentSignValues(pdfCanvas);
                }
                // The one-sided path restores the state and closes the layer itself before
                // returning, so the code below runs only for both-sided loads.
                pdfCanvas.RestoreState();
                layerService.EndLayer();
                return;
            }

            // The row at +2.5 runs first to last and the row at -2.5 runs last to first, so the
            // two rows point in opposite directions.
            var lines = GetParallelPoints(2.5);
            OneSide(pdfCanvas, lines.First(), lines.Last());
            lines = GetParallelPoints(-2.5);
            OneSide(pdfCanvas, lines.Last(), lines.First());
            pdfCanvas.EndPath();
            pdfCanvas.RestoreState();
            layerService.EndLayer();
        }

        public CloseToolTipLayer CreateAction()
        {
            var pdfPage = canvasObject.CanvasBuilder.Page;
            var layerService = canvasObject.GetLayerService();
            if (this.loadBothSides)
            {
                // Both-sided loads pass 10 instead of 6 as the last argument.
                return action.CreateAction(pdfPage, this.LeftLowerCorner(), this.RightTopCorner(), layerService, this.layerName, 10);
            }
            return action.CreateAction(pdfPage, this.LeftLowerCorner(), this.RightTopCorner(), layerService, this.layerName, 6);
        }

        public void SetGroup()
        {
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.MomentLineLineLoadBuilder;
        }

        public long GetZIndex()
        {
            // Uses the PointForceBuilder z-index band, as the line load builder does.
            return CanvasType.PointForceBuilder.GetZIndex(this.canvasObject.ZIndex);
        }

        public string GetReferenceName()
        {
            return canvasObject.BuildReference;
        }

        public string GetLayerName()
        {
            return this.layerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            this.canvasObject = inputCanvasObject;
            this.action = new FluentPDF.Action.Action<IMomentLineLoadBuilder>(this, canvasObject);
            return this;
        }

        public IMomentLineLoadBuilder SetZIndex(int zIndex)
        {
            this.canvasObject.ZIndex = zIndex;
            return this;
        }

        public IMomentLineLoadBuilder SetBuildReference(string referenceName)
        {
            this.canvasObject.BuildReference = referenceName;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            // There is no separate font handling here, so both scaling methods behave the same.
            this.ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // Only the offset and the endpoints are scaled; the start and end values stay the
            // same.
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);

            startPoint.Scale(scalingFactor);
            endPoint.Scale(scalingFactor);
        }

        private void DifferentSignValues(PdfCanvas pdfCanvas)
        {
            // deltaLen is the negated length of the segment from start to end. The slope m is
            // -(start - end) / deltaLen, and n = start / m is the distance
            // from start to the zero point. For example, with start 10, end -10 and deltaLen -4, m
            // = 5 and n = 2.
            var deltaLen = -new PdfPoint(startPoint, endPoint).VectorLength();
            var m = -(startValue - endValue) / deltaLen;
            var n = (startValue) / m;
            var unitVector = new PdfPoint(startPoint, endPoint).ConvertToUnitVector();

            // The zero point lies n along the unit direction from start; in the example above,
            // with a length of 4 and n equal to 2, it is the midpoint.
            PdfPoint zeroForcePoint = startPoint.DeepCopy().Translate(unitVector.Scale(n));

            if (!loadBothSides)
            {
                // A negative start value draws arrows from the zero point out toward both ends; a
                // positive one draws them from each end in toward the zero point.
                if (startValue < 0)
                {
                    OneSide(pdfCanvas, zeroForcePoint, startPoint);
                    OneSide(pdfCanvas, zeroForcePoint, endPoint);
                }
                else
                {
                    OneSide(pdfCanvas, startPoint, zeroForcePoint);
                    OneSide(pdfCanvas, endPoint, zeroForcePoint);
                }
            }

        }

        private Boolean SameSign()
        {
            // Zero counts as positive, so values 0 and -3 take the mixed-sign path.
            return (startValue >= 0 && endValue >= 0) || (startValue < 0 && endValue < 0);
        }

        private void OneSide(PdfCanvas pdfCanvas, PdfPoint start, PdfPoint end)
        {
            PdfPoint line = new PdfPoint(start, end);
            var angle = line.GetAngle();
            var vectorLength = line.VectorLength();
            // Default arrowhead is 7 points converted to millimetres, with a gap of 0.6 times the
            // head between heads.
            var arrowHeadSize = 7 * Conversion.PointToMillimeter;
            var ArrowDistance = arrowHeadSize * 0.6;
            var numberOfArrows = 2;

            // A segment too short for two full heads and a gap keeps two heads and shrinks them:
            // the head becomes length/2.5 and the gap half of that.
            if (vectorLength < arrowHeadSize * 2 + ArrowDistance)
            {
                arrowHeadSize = vectorLength / 2.5;
                ArrowDistance = vectorLength / 2.5 * 0.5;
            }
            else
            {
                // Counts how many head-plus-gap steps fit after one head, then spreads the
                // leftover length into the gap so the last head lands on end. In units of the head
                // (head 1, gap 0.6, length 5): count = floor(4/1.6) = 2, leftover = 5 - 3.2 - 1 =
                // 0.8, and the gap becomes (1.2 + 0.8)/2 = 1.0, giving heads at 1, 3 and 5.
                numberOfArrows = (int)Math.Floor((vectorLength - arrowHeadSize) / (arrowHeadSize + ArrowDistance));
                var remainingSpace = vectorLength - numberOfArrows * (arrowHeadSize + ArrowDistance)
                    - arrowHeadSize;
                ArrowDistance = (numberOfArrows * ArrowDistance + remainingSpace) / numberOfArrows;
            }

            // The first head sits one head length from start along the segment angle; the loop
            // then adds count - 1 more heads.
            var currentPoint = start.DeepCopy().Translate(new PdfPoint(arrowHeadSize, 0).Rotate(angle));
            Arrow.DoubleArrowHeadDefault(pdfCanvas, currentPoint, arrowHeadSize, angle, this.color);
            for (var i = 0; i < numberOfArrows - 1; i++)
            {
                currentPoint.Translate(new PdfPoint(arrowHeadSize + ArrowDistance, 0).Rotate(angle));
                Arrow.DoubleArrowHeadDefault(pdfCanvas, currentPoint, arrowHeadSize, angle, this.color);
            }

            // The closing head is placed exactly at end, whatever the spacing above produced.
            Arrow.DoubleArrowHeadDefault(pdfCanvas, end, arrowHeadSize, angle, this.color);
        }

        private List<PdfPoint> GetParallelPoints(double offset)
        {
            // Turns the unit direction into a normal; IsDirectionPositive chooses the
            // counterclockwise or clockwise rotation, and the normal is then scaled by the signed
            // offset.
            var supportVector = new PdfPoint(startPoint, endPoint).ConvertToUnitVector();
            supportVector = IsDirectionPositive(supportVector) ? supportVector.PerpendicularCounterClockwise() : supportVector.PerpendicularClockwise();
            supportVector.Scale(offset);
            // Returns shifted copies of start and end, in that order, leaving the stored points
            // unchanged.
            return new List<PdfPoint>() { startPoint.DeepCopy().Translate(supportVector), endPoint.DeepCopy().Translate(supportVector) };
        }

        /// <summary>
        /// True when x is negative, or when x is within 1e-5 of zero and y is positive; for example
        /// (-0.6, 0.8) and (0, 1) give true, while (1, 0) and (0, -1) give false.
        /// </summary>
        private static Boolean IsDirectionPositive(PdfPoint vector)
        {
            if (vector.GetX() < 0)
            {
                return true;
            }
            if (Math.Abs(vector.GetX()) < Math.Pow(10, -5) && 0 < vector.GetY())
            {
                return true;
            }
            return false;
        }
    }
}

/*
 * Draws a dimension line on a PDF canvas: a stroked segment between two points, crossed tick marks
 * at each end, and optional text centred on the line and rotated to its angle. Construct must run
 * first, because most members read the CanvasObject it stores. Points are converted and shifted
 * when they are set. SetGroup registers a margin box around the text with the no-overlap group,
 * and Create then applies that group's offset and draws. CreateAction places an action over the
 * text area, using the offset that Create recorded.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content.Text;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Dimensioning
{
    /// <summary>
    /// Fluent builder for one dimension line: tick marks at both ends, centred rotated text and a
    /// no-overlap constraint around the text.
    /// </summary>
    internal class DimensionBuilder : UnicodeTextBuilder<IDimensionBuilder>, IDimensionBuilder, ICanvasObject
    {
        private CanvasObject canvasObject;
        private PdfPoint start;
        private PdfPoint end;
        private bool textAboveDimensionLine;
        private string layerName;
        private NoOverlapBuilder<IDimensionBuilder> noOverLapGroup;
        private FluentPDF.Action.Action<IDimensionBuilder> action;
        /// <summary>
        /// The default style is black at the tiny font size. The TextStyle property edits this same
        /// object, and all text geometry derives from its Size.
        /// </summary>
        internal TextStyle TextStyleObject =
            new TextStyle(FluentPDF.Enum.Color.Black, FontSize.tiny, false, false, false);

        /// <summary>
        /// This is recorded by Create and read back by CreateAction to remove the canvas offset
        /// from the text line.
        /// </summary>
        private PdfPoint offsetLocation;
        /// <summary>
        /// This is the half-length of each tick: a tick runs from +size to −size along its rotated
        /// vector, so the default covers 10 units. ScaleEverythingExceptFontSize scales it.
        /// </summary>
        private double dimensionLineEndingSize = 5;

        public INoOverlapGroup<IDimensionBuilder> NoOverLapGroup
        {
            get { return noOverLapGroup; }
        }

        public IAction<IDimensionBuilder> Action
        {
            get { return action; }
        }

        public ITextStyleBuilder<IDimensionBuilder> TextStyle
        {
            // A new builder is returned on each access, but it wraps the shared TextStyleObject,
            // so style changes persist across accesses.
            get { return new TextStyleBuilder<IDimensionBuilder>(this, TextStyleObject); }
        }

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            // StartPoint and EndPoint read this value when they are called, so it shifts only
            // points set afterwards.
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point;
            return this;
        }

        /// <summary>
        /// Builds a margin box around the text and hands it to the no-overlap solver as a
        /// one-direction constraint.
        /// </summary>
        public void SetGroup()
        {
            // The top and bottom text lines share the same centre and length and differ only in
            // their perpendicular offset, so their Point1 ends pair up.
            PdfLineSegment topTextLine = GetTextTop();
            PdfLineSegment bottomTextLine = GetTextBottom();
            PdfPoint topBottomVector = topTextLine.GetDirectionTowardPoint(bottomTextLine.Point1);
            PdfLineSegment upperLineSegment;
            PdfLineSegment lowerLineSegment;
            // The sign of the top-to-bottom direction decides which margin counts as top, so
            // margins stay on the visual side after rotation.
            if (topBottomVector.GetX() < 0 && topBottomVector.GetY() < 0.5)
            {
                // The top line is pushed away from the bottom and the bottom line away from the
                // top, so each margin grows the box outward.
                upperLineSegment = topTextLine.Add(topBottomVector.DeepCopy().Scale(-(noOverLapGroup.MarginTop)));
                lowerLineSegment = bottomTextLine.Add(topBottomVector.DeepCopy().Scale((noOverLapGroup.MarginBottom)));
            }
            else
            {
                upperLineSegment = topTextLine.Add(topBottomVector.DeepCopy().Scale(-(noOverLapGroup.MarginBottom)));
                lowerLineSegment = bottomTextLine.Add(topBottomVector.DeepCopy().Scale((noOverLapGroup.MarginTop)));
            }

            // These segments join the matching ends of the two margin lines, forming the two short
            // sides of the box across the text.
            PdfLineSegment marginBottomOfIcon = new PdfLineSegment(upperLineSegment.Point1, lowerLineSegment.Point1);
            PdfLineSegment marginTopOfIcon = new PdfLineSegment(upperLineSegment.Point2, lowerLineSegment.Point2);
            PdfPoint directionVector = marginBottomOfIcon.GetDirectionTowardPoint(marginTopOfIcon.Point1);
            marginBottomOfIcon.Add(directionVector.DeepCopy().Scale(-noOverLapGroup.MarginLeft));
            marginTopOfIcon.Add(directionVector.DeepCopy().Scale(noOverLapGroup.MarginRight));

            int comparisonToBottomLine;
            int comparisonToTopLine;
            // The 6/2 pair swaps with orientation, so the solver codes stay on the same visual
            // edges.
            if (marginBottomOfIcon.GetDirection().Equals(topBottomVector))
            {
                comparisonToBottomLine = 6;
                comparisonToTopLine = 2;
            }
            else
            {
                comparisonToBottomLine = 2;
                comparisonToTopLine = 6;
            }

            // The box reaches the solver as two opposite sides, each with a comparison code.
            noOverLapGroup.AddConstraintOneDirection(marginBottomOfIcon, marginTopOfIcon, comparisonToBottomLine,
                comparisonToTopLine);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.Dimension;
        }

        public long GetZIndex()
        {
            // The shared dimension category combines with this object's own ZIndex, so SetZIndex
            // only orders dimensions relative to each other within that category.
            return CanvasType.Dimension.GetZIndex(canvasObject.ZIndex);
        }

        public string GetReferenceName()
        {
            return canvasObject.BuildReference;
        }

        public string GetLayerName()
        {
            return layerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            canvasObject = inputCanvasObject;
            PdfBuilder = canvasObject.PdfBuilder;
            // The no-overlap builder is bound to the canvas-wide group collection, so its margins
            // and offset come from the shared solver.
            noOverLapGroup = new NoOverlapBuilder<IDimensionBuilder>(this, canvasObject.NoOverLapGroups);
            // Registers this object with the text builder base, so that GetText and GetTextSize
            // have a builder to work from.
            SetBuilder(this);
            action = new FluentPDF.Action.Action<IDimensionBuilder>(this, canvasObject);
            return this;
        }

        /// <summary>
        /// Input is scaled from points and then shifted by the offset set through
        /// TranslateNewObjectsBy; set that offset before this call.
        /// </summary>
        public IEndPointBuilder<IDimensionBuilder> StartPoint(double x, double y)
        {
            start = new PdfPoint(x, y)
                .Scale(Conversion.PointToMillimeter)
                .Translate(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IDimensionBuilder EndPoint(double x, double y)
        {
            end = new PdfPoint(x, y)
                .Scale(Conversion.PointToMillimeter)
                .Translate(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IDimensionBuilder Above()
        {
            textAboveDimensionLine = true;
            return this;
        }

        public PdfPoint LeftLowerCorner()
        {
            // The bounding corner combines both end points and the text positions beside each end,
            // so the box includes text placed on either side of the line.
            return start.DeepCopy()
                .MinimumSize(GetTextPosition(start))
                .MinimumSize(GetTextPosition(end))
                .MinimumSize(end);
        }

        public PdfPoint RightTopCorner()
        {
            return start.DeepCopy()
                .MaximumSize(GetTextPosition(start))
                .MaximumSize(GetTextPosition(end))
                .MaximumSize(end);
        }

        public IDimensionBuilder AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }

        /// <summary>
        /// Returns the canvas builder so that the fluent chain can continue with other objects.
        /// </summary>
        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        /// <summary>
        /// The overlap offset is applied to start and end in place, so Create must run only once
        /// per dimension.
        /// </summary>
        public void Create()
        {
            PdfPoint newOffset = canvasObject.CanvasBuilder.Offset;
            PdfCanvas pdfCanvas = canvasObject.GetLayerService().GetPdfCanvas();
            offsetLocation = newOffset;
            PdfPoint translationFromOverlap = noOverLapGroup.GetOffset();
            // The overlap shift is applied before the layer offset, so later geometry (GetTextTop,
            // bounds) sees the shifted positions without the layer offset.
            start.Translate(translationFromOverlap, true);
            end.Translate(translationFromOverlap, true);
            canvasObject.GetLayerService().BeginLayer(layerName);
            PdfPoint startTranslated = start.DeepCopy().Translate(newOffset, false);
            PdfPoint endTranslated = end.DeepCopy().Translate(newOffset, false);
            PdfPoint vector = GetVector();
            pdfCanvas.MoveTo(startTranslated.GetX(), startTranslated.GetY());
            pdfCanvas.LineTo(endTranslated.GetX(), endTranslated.GetY());
            // Each end gets a perpendicular tick and a 45° tick.
            DimensionLineEnding(pdfCanvas, startTranslated, vector, Math.PI / 2);
            DimensionLineEnding(pdfCanvas, startTranslated, vector, Math.PI / 4);
            DimensionLineEnding(pdfCanvas, endTranslated, vector, Math.PI / 2);
            DimensionLineEnding(pdfCanvas, endTranslated, vector, Math.PI / 4);
            // The whole path, ticks included, is stroked once here, before the text; every line
            // width set in DimensionLineEnding is overwritten by the last one, 0.1.
            pdfCanvas.SetStrokeColor(Conversion.Color(FluentPDF.Enum.Color.Black));
            pdfCanvas.Stroke();
            if (!string.IsNullOrWhiteSpace(GetText()))
            {
                // The text anchor is the centre of the top text line, translated by the canvas
                // offset. Its angle is the direction of the dimension line, so the text follows a
                // sloped line.
                CanvasText canvasText = new CanvasText(pdfCanvas,
                    GetTextTop().GetCenter().Translate(newOffset, false),
                    GetText(),
                    TextStyleObject.Color,
                    TextStyleObject.Size, HorizontalAlignment.Center,
                    new PdfLineSegment(start, end).GetDirection().GetAngle());
                canvasText.Create();
            }

            canvasObject.GetLayerService().EndLayer();
        }

        public CloseToolTipLayer CreateAction()
        {
            // offsetLocation is set only by Create, so this must run after Create.
            PdfLineSegment textTopWithoutNewOffset = GetTextTop().Subtract(offsetLocation);
            // Shifting the top line by the multi-line offset gives the text's other edge, and the
            // box spanning both lines covers the text block.
            PdfLineSegment textTopWithOffset = textTopWithoutNewOffset.DeepCopy().Offset(GetOffset());

            PdfPoint leftLowerCorner =
                textTopWithoutNewOffset.LeftLowerCorner().MinimumSize(textTopWithOffset.LeftLowerCorner());
            PdfPoint rightTopCorner =
                textTopWithoutNewOffset.RightTopCorner().MaximumSize(textTopWithOffset.RightTopCorner());
            return action.CreateAction(canvasObject.CanvasBuilder.Page, leftLowerCorner, rightTopCorner,
                canvasObject.GetLayerService(), layerName, 6);
        }

        public IDimensionBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public IDimensionBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            // The font is scaled here as well, which also changes every size-based offset in
            // GetTextTop, GetTextBottom and GetOffset.
            TextStyleObject.ScaleEverything(scalingFactor);
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            start.Scale(scalingFactor);
            end.Scale(scalingFactor);
            // The stored origin offset is scaled too, so later StartPoint and EndPoint calls stay
            // consistent with the scaled points.
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            dimensionLineEndingSize *= scalingFactor;
        }

        /// <summary>
        /// The position differs by side: below, text is pushed by the negative multi-line offset;
        /// above, by 24 / font size.
        /// </summary>
        private PdfPoint GetTextPosition(PdfPoint startPoint)
        {
            PdfPoint directionVector = GetVector();
            if (!textAboveDimensionLine)
            {
                // The perpendicular is the line direction rotated a quarter turn. A negative size
                // puts the text on the opposite side of that perpendicular.
                return startPoint.DeepCopy().Translate(directionVector.DeepCopy().Rotate(Math.PI / 2)
                    .ScaleToSize(-GetOffset()));
            }

            return startPoint.DeepCopy()
                .Translate(directionVector.DeepCopy().Rotate(Math.PI / 2)
                    .ScaleToSize(24f / TextStyleObject.Size));
        }
        
        private PdfLineSegment GetTextTop()
        {
            PdfLineSegment dimensionLine = new PdfLineSegment(start, end);
            PdfPoint center = dimensionLine.GetCenter();
            PdfPoint direction = dimensionLine.GetDirection();
            PdfPoint textSize = GetTextSize(TextStyleObject.Size);
            // The text line is centred on the midpoint of the dimension line and runs along it,
            // with the measured text width as its length.
            PdfPoint textStart = center.DeepCopy().Add(direction.DeepCopy().Scale(-0.5 * textSize.GetX()));
            PdfPoint textEnd = center.DeepCopy().Add(direction.DeepCopy().Scale(0.5 * textSize.GetX()));
            PdfLineSegment textLine = new PdfLineSegment(textStart, textEnd);
            if (!textAboveDimensionLine)
            {
                PdfLineSegment textTop = textLine.Offset(-GetOffset());
                return textTop;
            }
            else
            {
                // Example: at font size 8, the top edge sits 24 / 8 = 3 units from the line.
                return textLine.Offset(24f / TextStyleObject.Size);
            }
        }

        private PdfLineSegment GetTextBottom()
        {
            PdfLineSegment dimensionLine = new PdfLineSegment(start, end);
            PdfPoint center = dimensionLine.GetCenter();
            PdfPoint direction = dimensionLine.GetDirection();
            PdfPoint textSize = GetTextSize(TextStyleObject.Size);
            PdfPoint textStart = center.DeepCopy().Add(direction.DeepCopy().Scale(-0.5 * textSize.GetX()));
            PdfPoint textEnd = center.DeepCopy().Add(direction.DeepCopy().Scale(0.5 * textSize.GetX()));
            PdfLineSegment textLine = new PdfLineSegment(textStart, textEnd);
            if (!textAboveDimensionLine)
            {
                // Below the line, the bottom edge sits at a small positive offset, 8 / size (1 at
                // size 8), while the top edge sits at −GetOffset. Together they bracket the text
                // block.
                return textLine.Offset(8f / TextStyleObject.Size);
            }
            else
            {
                // Above the line, the bottom edge uses the full multi-line height, mirroring the
                // top edge in the below case.
                return textLine.Offset(GetOffset());
            }
        }

        private PdfPoint GetVector()
        {
            // The vector runs from start to end, and its rotations give the tick directions and
            // the text normal.
            return new PdfPoint(start, end);
        }

        private void DimensionLineEnding(PdfCanvas pdfCanvas, PdfPoint location, PdfPoint vector, double rotation)
        {
            // Rotation is measured from the line direction: π/2 gives a square tick, and π/4 gives
            // the slanted one.
            PdfPoint useVector = vector.DeepCopy().Rotate(rotation);
            PdfPoint point1 = location.DeepCopy().Translate(useVector.ScaleToSize(dimensionLineEndingSize));
            PdfPoint point2 = location.DeepCopy().Translate(useVector.ScaleToSize(-dimensionLineEndingSize));
            pdfCanvas.MoveTo(point1.GetX(), point1.GetY());
            pdfCanvas.LineTo(point2.GetX(), point2.GetY());
            // The line width is only a graphics state setting; it takes effect at the single
            // Stroke call in Create.
            pdfCanvas.SetLineWidth((float) 0.1);
        }

        /// <summary>
        /// Text height grows with line count. Example: size 8 with 2 lines gives 8/8 + (3 + 0.5)·8
        /// = 29.
        /// </summary>
        private double GetOffset()
        {
            string[] sep = new string[2] {Environment.NewLine, "\n"};
            // Splitting on both separators counts lines written with either ending. Text with no
            // line break yields one part, giving 8/size + 2·size.
            string[] textSplit = GetText().Split(sep, StringSplitOptions.None);
            return 8f / TextStyleObject.Size +
                   ((1.5f * textSplit.Length) + 0.5f) * TextStyleObject.Size;
        }
    }
}

/*
 * Draws a leader: a line from an arrowhead point to a text landing point, then a horizontal
 * underline, with optional text and an optional arrowhead. ArrowHeadLocation has to be set before
 * TextLandingPosition, which compares the two points to lock one X direction in the no-overlap
 * group. SetGroup gives that group the text box. Create then applies the group's offset, draws the
 * line and text, and converts the stored points in place with Conversion.PointToMillimeter and the
 * canvas offset. CreateAction reads the text start and end points that Create's AddShape step
 * records, so it depends on Create having run.
 */
using System;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content.Text;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Unicode;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    internal class MultiLeaderBuilder : UnicodeTextBuilder<IMultiLeaderBuilder>,
        IMultiLeaderBuilderFacade, ICanvasObject
    {
        private CanvasObject canvasObject;
        
        /// <summary>
        /// Default 12 matches the default textOffset of 1.5, because FontSize sets textOffset to
        /// fontSize / 8.
        /// </summary>
        private float fontSize = 12;
        private readonly iText.Kernel.Font.PdfFont font = Fonts.Regular;
        private Color color = FluentPDF.Enum.Color.Black;
        private HorizontalAlignment textAlignment = HorizontalAlignment.Left;
        private string layerName;
        /// <summary>
        /// The underline and the end of the leader are drawn this far below the landing point's Y.
        /// </summary>
        private float textOffset = 1.5f;
        /// <summary>
        /// Passed to Arrow.Head; used only when AddArrowHead has been called.
        /// </summary>
        private double arrowSize = 6.26f;
        private PdfPoint arrowHeadLocation;
        private PdfPoint textLandingPosition;
        /// <summary>
        /// Set by AddShape to the far end of the underline, and read by CreateAction to size the
        /// action area.
        /// </summary>
        private PdfPoint textEndPosition = new PdfPoint(0,0);
        private PdfPoint textStartPosition = new PdfPoint(0,0);
        private bool isArrowHeadVisible;
        private NoOverlapBuilder<IMultiLeaderBuilder> noOverLapGroup;
        private FluentPDF.Action.Action<IMultiLeaderBuilder> action;
        public INoOverlapGroup<IMultiLeaderBuilder> NoOverLapGroup => noOverLapGroup;
        public IAction<IMultiLeaderBuilder> Action => action;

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

        public void Create()
        {
            var layerService = canvasObject.GetLayerService();
            PdfCanvas pdfCanvas = layerService.GetPdfCanvas();
            var textString = GetText();

            // The solver's offset is applied before the empty-text check, so the landing point
            // moves even when nothing is drawn.
            var offset = noOverLapGroup.GetOffset()?.Scale(1 / Conversion.PointToMillimeter);
            textLandingPosition.Translate(offset, true);
            
            if (string.IsNullOrEmpty(textString))
            {
                return;
            }
            PdfPoint textSize = GetTextSize();

            layerService.BeginLayer(layerName);
            pdfCanvas.SaveState();

            // Drawing the leader also rewrites textLandingPosition, textStartPosition and
            // textEndPosition, which the rest of Create and CreateAction then read.
            AddShape(pdfCanvas, canvasObject.CanvasBuilder.Offset, textSize.GetX());
            
            pdfCanvas.RestoreState();

            // Both points are now in converted coordinates; when the leader approaches from the
            // left, the text moves 2 right, clear of the bend.
            if (arrowHeadLocation.GetX() < textLandingPosition.GetX() + 0.1f)
            {
                textLandingPosition.Translate(new PdfPoint(2, 0));
            }

            switch (textAlignment)
            {
                case HorizontalAlignment.Left:
                    break;
                case HorizontalAlignment.Center:
                    textLandingPosition.Translate(new PdfPoint(textSize.GetX() / 2, 0));
                    break;
                case HorizontalAlignment.Right:
                    textLandingPosition.Translate(new PdfPoint(textSize.GetX(), 0));
                    break;
                default:
                    // Any alignment other than the three handled ones throws.
                    throw new ArgumentOutOfRangeException();
            }

            var canvasText = new CanvasText(
                pdfCanvas, 
                textLandingPosition, 
                GetText(),
                color,
                fontSize,
                textAlignment);

            canvasText.Create();

            layerService.EndLayer();
        }

        public CloseToolTipLayer CreateAction()
        {
            PdfPoint textSize = GetTextSize();
            // The text height is added to the stored end point, so the area spans from the
            // underline up to the top of the text.
            textEndPosition.Add(new PdfPoint(0, textSize.GetY()));

            // Min and max corners are taken on copies, so the area is right whichever side of the
            // leader the text lies on.
            PdfPoint minimumSize = textStartPosition.DeepCopy().MinimumSize(textEndPosition);
            PdfPoint maximumSize = textStartPosition.DeepCopy().MaximumSize(textEndPosition);
            return action.CreateAction(canvasObject.CanvasBuilder.Page, minimumSize, maximumSize, canvasObject.GetLayerService(), layerName, 6);
        }

        /// <summary>
        /// Gives the no-overlap solver the left and right edges of the text box, anchored at the
        /// arrowhead. When negative X is not locked (the text lies left of the leader, so positive X
        /// is locked), the box extends left of the arrowhead instead of right.
        /// </summary>
        public void SetGroup()
        {
            var textSize = GetTextSize();

            PdfLineSegment topSegment;
            PdfLineSegment bottomSegment;

            if (!noOverLapGroup.IsLockedNegativeX())
            {
                topSegment = new PdfLineSegment(
                    arrowHeadLocation.DeepCopy().Subtract(new PdfPoint(textSize.GetX(), 0)), 
                    arrowHeadLocation);
                var bottomSegmentPoint = arrowHeadLocation.DeepCopy().Add(new PdfPoint(-textSize.GetX(), textSize.GetY()));
                bottomSegment = new PdfLineSegment(
                    bottomSegmentPoint, 
                    bottomSegmentPoint.DeepCopy().Add(new PdfPoint(textSize.GetX(), 0)));
            }
            else
            {
                topSegment = new PdfLineSegment(
                    arrowHeadLocation, 
                    arrowHeadLocation.DeepCopy().Add(new PdfPoint(textSize.GetX(), 0)));
                var bottomSegmentPoint = arrowHeadLocation.DeepCopy().Add(new PdfPoint(0, textSize.GetY()));
                bottomSegment = new PdfLineSegment(
                    bottomSegmentPoint, 
                    bottomSegmentPoint.DeepCopy().Add(new PdfPoint(textSize.GetX(), 0)));
            }

            // bottomSegment sits at the arrowhead's Y plus the text height, so it takes MarginTop;
            // topSegment sits at the arrowhead's Y and takes MarginBottom. Only positive margins
            // are applied.
            if (0 < noOverLapGroup.MarginTop)
            {
                bottomSegment.Add(new PdfPoint(0, noOverLapGroup.MarginTop));
            }

            if (0 < noOverLapGroup.MarginBottom)
            {
                topSegment.Add(new PdfPoint(0, -noOverLapGroup.MarginBottom));
            }

            // In both branches Point1 is the left end and Point2 the right end, so these join the
            // box's left and right edges. For a 50 by 18 box left of an arrowhead at (100, 200),
            // the left edge runs from (50, 200) to (50, 218).
            PdfLineSegment leftSegment = new PdfLineSegment(topSegment.Point1, bottomSegment.Point1);
            PdfLineSegment rightSegment = new PdfLineSegment(topSegment.Point2, bottomSegment.Point2);
            
            if (0 < noOverLapGroup.MarginLeft)
            {
                leftSegment.Add(new PdfPoint(-noOverLapGroup.MarginLeft, 0));
            }

            if (0 < noOverLapGroup.MarginRight)
            {
                rightSegment.Add(new PdfPoint(noOverLapGroup.MarginRight, 0));
            }

            noOverLapGroup.AddConstraintMultiLeader(leftSegment, rightSegment);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.MultiLeaderBuilder;
        }

        public long GetZIndex()
        {
            // Computed from the CanvasType.PointForceBuilder entry and the stored ZIndex.
            return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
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
            // The no-overlap builder shares the canvas object's group collection, so constraints
            // from every multi-leader in a group meet there.
            noOverLapGroup = new NoOverlapBuilder<IMultiLeaderBuilder>(this, canvasObject.NoOverLapGroups);
            SetBuilder(this);
            action = new FluentPDF.Action.Action<IMultiLeaderBuilder>(this, canvasObject);
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }
        
        public IMultiLeaderBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }
        
        public IMultiLeaderBuilder Color(Color inputColor)
        {
            color = inputColor;
            return this;
        }
        
        public IMultiLeaderBuilder FontSize(double inputFontSize)
        {
            fontSize = (float) inputFontSize;
            // Keeps the underline gap in proportion to the font: size 16 gives a gap of 2.
            textOffset = fontSize / 8;
            return this;
        }

        public IMultiLeaderBuilder AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }

        public IMultiLeaderBuilder TextAlignment(HorizontalAlignment inputHorizontalAlignment)
        {
            textAlignment = inputHorizontalAlignment;
            return this;
        }

        public IArrowMultiLeaderBuilder ArrowHeadLocation(double x, double y)
        {
            // The canvas offset is copied and divided by Conversion.PointToMillimeter, so the
            // stored offset is not changed.
            arrowHeadLocation = new PdfPoint(x,y)
                .Add(
                    canvasObject.OffsetFromOriginalOrigo
                        .DeepCopy()
                        .Scale(1 / Conversion.PointToMillimeter));
            return this;
        }

        public IMultiLeaderBuilder TextLandingPosition(double x, double y)
        {
            textLandingPosition = new PdfPoint(x,y)
                .Add(
                    canvasObject.OffsetFromOriginalOrigo
                        .DeepCopy()
                        .Scale(1 / Conversion.PointToMillimeter));
            // Built from the arrowhead point, so ArrowHeadLocation has to be called first. A
            // negative X locks positive X; anything else, including zero, locks negative X.
            var lineSegment = new PdfPoint(arrowHeadLocation, textLandingPosition);

            if (lineSegment.GetX() < 0)
            {
                noOverLapGroup.LockPositiveX();
            }
            else
            {
                noOverLapGroup.LockNegativeX();
            }

            return this;
        }

        public IArrowHeadSizeBuilder<ITextLandingPosition> AddArrowHead()
        {
            // Only sets a flag; the arrowhead itself is drawn at the end of AddShape.
            isArrowHeadVisible = true;
            return this;
        }

        public PdfPoint LeftLowerCorner()
        {
            // The texts are always above the arrow. Just means that the arrow is always slanted. Would not take the text into account elsewise
            if (arrowHeadLocation.GetX() < textLandingPosition.GetX() + 0.1f)
            {
                // Text to the right: the box starts at the smaller coordinates of the two points.
                return arrowHeadLocation.DeepCopy().MinimumSize(textLandingPosition).DeepCopy()
                    .Scale(Conversion.PointToMillimeter);
            }

            // Text to the left: the corner is also moved left by the text width over
            // Conversion.PointToMillimeter.
            return arrowHeadLocation.DeepCopy()
                .MinimumSize(textLandingPosition)
                .Translate(new PdfPoint(-(GetTextSize().GetX() / Conversion.PointToMillimeter), 0))
                .DeepCopy()
                .Scale(Conversion.PointToMillimeter);
        }

        public PdfPoint RightTopCorner()
        {
            PdfPoint textSize = GetTextSize();

            // Used when the text lies left of the leader: the minimum point raised by the text
            // height.
            PdfPoint minimumPointForTextField = arrowHeadLocation.DeepCopy()
                .MinimumSize(textLandingPosition)
                .Translate(new PdfPoint(0, textSize.GetY() / Conversion.PointToMillimeter))
                .Scale(Conversion.PointToMillimeter);

            // The texts are always above the arrow. Just means that the arrow is always slanted. Would not take the text into account elsewise
            if (arrowHeadLocation.GetX() < textLandingPosition.GetX() + 0.1f)
            {
                // Text to the right: the minimum point moved by the text's full width and height.
                return arrowHeadLocation
                    .DeepCopy()
                    .MinimumSize(textLandingPosition)
                    .Translate(new PdfPoint(textSize.GetX() / Conversion.PointToMillimeter, textSize.GetY() / Conversion.PointToMillimeter))
                    .Scale(Conversion.PointToMillimeter);
            }

            return minimumPointForTextField;
        }

        public ITextLandingPosition SetArrowSize(double inputArrowSize)
        {
            arrowSize = inputArrowSize;
            return this;
        }

        public ITextLandingPosition SetDefaultArrowSize()
        {
            // Keeps the current arrowSize, which is 6.26 unless SetArrowSize or scaling changed
            // it.
            return this;
        }
        
        public IMultiLeaderBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            fontSize *= ((float)scalingFactor);
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // Points, gap, arrow size and stored offset are all scaled in place, so repeated calls
            // compound; the font size stays as it is.
            arrowHeadLocation.Scale(scalingFactor);
            textLandingPosition.Scale(scalingFactor);
            textOffset *= ((float)scalingFactor);
            arrowSize *= ((float)scalingFactor);
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }
        
        private PdfPoint GetTextSize()
        {
            var newLine = new[] { Environment.NewLine, "\n" };
            // Split always yields at least one line; the prepended 0 and Math.Max keep the width
            // and line count from dropping below zero and one.
            var stringLines = GetText().Split(newLine, StringSplitOptions.None);
            var maxWidth = (stringLines.Select(GetTextWidth).Prepend(0f)).Max();

            // Each line takes 1.5 × fontSize: two lines at size 12 give a height of 36.
            var height = Math.Max(stringLines.Length, 1) * fontSize * 1.5f;
            return new PdfPoint(maxWidth, height);
        }
        

        private float GetTextWidth(string textString)
        {
            return font.GetWidth(textString, fontSize);
        }
        
        private void AddShape(PdfCanvas pdfCanvas, PdfPoint offset, double textWidth)
        {
            // Records where the text starts before the landing point is changed in the branch
            // below.
            textStartPosition = textLandingPosition.DeepCopy();
            IPathBuilder builder = canvasObject.CanvasBuilder.AddShape()
                .MoveTo(arrowHeadLocation.GetX(), arrowHeadLocation.GetY())
                .LineTo(textLandingPosition.GetX(), textLandingPosition.GetY() - textOffset);


            // Direction between the two points, used both to aim the arrowhead and to nudge its
            // tip along the leader.
            PdfPoint unitVector = arrowHeadLocation.DeepCopy().Translate(textLandingPosition, false).ConvertToUnitVector();
            double arrowHeading = unitVector.GetAngle();
            if (arrowHeadLocation.GetX() < textLandingPosition.GetX() + 0.1f)
            {
                // Text to the right: the underline runs (textWidth + 4) /
                // Conversion.PointToMillimeter past the landing point.
                textEndPosition = new PdfPoint(textLandingPosition.GetX() + ((textWidth + 4) / Conversion.PointToMillimeter)
                    ,textLandingPosition.GetY() - textOffset);
                builder.LineTo(textLandingPosition.GetX() + ((textWidth + 4) / Conversion.PointToMillimeter),
                    textLandingPosition.GetY() - textOffset);
            }
            else
            {
                // Text to the left: the landing point is shifted by (textWidth + 2) /
                // Conversion.PointToMillimeter, and the underline ends 2 /
                // Conversion.PointToMillimeter further on.
                textLandingPosition.Translate(new PdfPoint((textWidth + 2) / Conversion.PointToMillimeter, 0), false);

                textEndPosition = new PdfPoint(textLandingPosition.GetX() - (2 / Conversion.PointToMillimeter)
                    ,textLandingPosition.GetY() - textOffset);
                builder.LineTo(textLandingPosition.GetX() - (2 / Conversion.PointToMillimeter),
                    textLandingPosition.GetY() - textOffset);
            }

            builder.Set()
                .Stroke(color)
                .AddToLayer(layerName)
                .Build();

            // Converts the stored points in place, so Create's alignment step and CreateAction
            // work in these converted coordinates.
            arrowHeadLocation.Scale(Conversion.PointToMillimeter).Translate(offset, false);
            textLandingPosition.Scale(Conversion.PointToMillimeter).Translate(offset, false);
            textStartPosition.Scale(Conversion.PointToMillimeter).Translate(offset, false);
            textEndPosition.Scale(Conversion.PointToMillimeter).Translate(offset, false);

            if (isArrowHeadVisible)
            {
                Arrow.Head(pdfCanvas, arrowHeadLocation.Translate(unitVector.Scale(1)), arrowHeading, color, arrowSize);
            }
        }
    }
}

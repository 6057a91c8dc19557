/*
 * Places possibly multi-line Unicode text from the UnicodeTextBuilder base at an anchor, with
 * colour, size, horizontal and vertical alignment, rotation, optional underlines, a named
 * destination and an action area. Construct wires the PdfBuilder, the fluent builder and the
 * action, and it must run first. Create draws the text through CanvasText inside the layer. The
 * underline segments from GetUnderLineSegments also form the bounding box behind the destination
 * and action corners, so text, underlines and clickable area share one geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content.Text;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using iText.Kernel.Font;

namespace FluentPDF.Canvas.Content
{
    internal class CanvasTextBuilder : UnicodeTextBuilder<ICanvasTextBuilder>, ICanvasTextBuilder, ICanvasObject
    {
        /// <summary>
        /// Underline widths are measured with this font at fontSize, one measurement per text line.
        /// </summary>
        private readonly PdfFont font = Fonts.Regular;
        private CanvasObject canvasObject;
        private PdfPoint textLocation;
        private Color color = FluentPDF.Enum.Color.Black;
        /// <summary>
        /// Stays 0 until FontSize is called; at zero, every shift and every underline collapses to
        /// zero length.
        /// </summary>
        private double fontSize;
        private string layerName;
        private HorizontalAlignment textAlignment = HorizontalAlignment.Left;
        private FluentPDF.Enum.VerticalAlignment verticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;
        private bool addUnderLineToText;
        /// <summary>
        /// Unit vector along the text baseline. (1,0) is horizontal, and Rotate replaces it.
        /// </summary>
        private PdfPoint direction = new PdfPoint(1, 0);
        private FluentPDF.Action.Action<ICanvasTextBuilder> action;
        /// <summary>
        /// When it is non-empty, Create adds a named destination over the text's corners.
        /// </summary>
        internal string ReferenceNameForThis;

        public IAction<ICanvasTextBuilder> Action => action;

        public ICanvasTextBuilder ReferenceForThis(string referenceName)
        {
            ReferenceNameForThis = referenceName;
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point.DeepCopy();
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public void Create()
        {
            LayerService service = canvasObject.GetLayerService();
            var text = GetText();
            // Empty text draws nothing: the method returns before the layer is opened and before
            // the anchor is changed.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Happens before the text position and the corners are computed, so the text, the
            // destination and the underlines all use the shifted anchor.
            textLocation.Subtract(canvasObject.CanvasBuilder.Offset);
            service.BeginLayer(layerName);
            // The angle of the direction vector becomes the rotation passed to CanvasText.
            var rotation = direction.GetAngle();
            var textElement = new CanvasText(service.GetPdfCanvas(), textLocation.DeepCopy().Add(GetTextPosition()), text, color, fontSize, textAlignment, rotation);
            textElement.Create();
            if (!string.IsNullOrEmpty(ReferenceNameForThis))
            {
                ActionCreator.CreateDestination(PdfBuilder, LeftLowerCorner(), RightTopCorner(), ReferenceNameForThis);
            }

            // Underlines go through PdfBuilder.ContinueCanvas while the layer is still open.
            if (addUnderLineToText)
            {
                CreateUnderLines();
            }

            service.EndLayer();
        }

        public void SetGroup()
        {
        }

        public CloseToolTipLayer CreateAction()
        {
            return action.CreateAction(canvasObject.CanvasBuilder.Page, LeftLowerCorner(), RightTopCorner(), canvasObject.GetLayerService(), layerName, 6);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.TextBuilder;
        }

        public long GetZIndex()
        {
            return CanvasType.TextBuilder.GetZIndex(canvasObject.ZIndex);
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

        /// <summary>
        /// Sets PdfBuilder on the base, registers this instance for fluent chaining through
        /// SetBuilder, and creates the action bound to the PdfBuilder.
        /// </summary>
        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            PdfBuilder = inputCanvasObject.PdfBuilder;
            canvasObject = inputCanvasObject;
            SetBuilder(this);
            action = new FluentPDF.Action.Action<ICanvasTextBuilder>(this, canvasObject.PdfBuilder);
            return this;
        }

        public IAppendText<ICanvasTextBuilder> RelativeToPage(double x, double y)
        {
            // Replaces any earlier anchor: the coordinates are converted with
            // Conversion.PointToMillimeter, and then the canvas translation is added.
            textLocation = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IAppendText<ICanvasTextBuilder> HereAt(double x)
        {
            // The y value comes from the builder's current vertical cursor on the page.
            textLocation = new PdfPoint(x, PdfBuilder.Get.YCursorPositionPage()).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IAppendText<ICanvasTextBuilder> RelativeToCanvas(double x, double y)
        {
            textLocation = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public ICanvasTextBuilder Color(Color inputColor)
        {
            color = inputColor;
            return this;
        }

        public ICanvasTextBuilder FontSize(double inputFontSize)
        {
            fontSize = inputFontSize;
            return this;
        }

        public ICanvasTextBuilder AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }

        public ICanvasTextBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            textAlignment = horizontalAlignment;
            return this;
        }

        public ICanvasTextBuilder Rotate(double rotation)
        {
            // A rotation in radians becomes the unit direction (cos, sin); for example, π/2 gives
            // (0,1).
            direction = new PdfPoint(Math.Cos(rotation), Math.Sin(rotation));
            return this;
        }

        public PdfPoint LeftLowerCorner()
        {
            // Both corners come from the underline-based bounding box, moved by textLocation.
            return GetTextBoundingBox().MinimumPoint.Add(textLocation);
        }

        public PdfPoint RightTopCorner()
        {
            return GetTextBoundingBox().MaximumPoint.Add(textLocation);
        }

        public ICanvasTextBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public ICanvasTextBuilder UnderLine()
        {
            addUnderLineToText = true;
            return this;
        }

        public ICanvasTextBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            // Font size scales together with the anchor, so line spacing, lift and underlines keep
            // their proportions.
            fontSize *= scalingFactor;
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            textLocation.Scale(scalingFactor);
            // The shared canvas offset is scaled too, so placements made later match the scaled
            // ones.
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }

        public ICanvasTextBuilder VerticalAlignment(FluentPDF.Enum.VerticalAlignment verticalTextAlignment)
        {
            verticalAlignment = verticalTextAlignment;
            return this;
        }

        /// <summary>
        /// Returns the shift from the anchor to where CanvasText draws: a lift of 0.2×fontSize at a
        /// quarter turn from direction, plus a vertical-alignment shift. With n lines the text
        /// spans fontSize×(1.5n−0.5); with fontSize 10 and 2 lines, Top shifts 25 against that
        /// quarter-turned direction and Middle shifts 12.5, each plus the lift of 2.
        /// </summary>
        private PdfPoint GetTextPosition()
        {
            var shiftRotation = direction.DeepCopy().Rotate(Math.PI / 2).ScaleToSize(0.2 * fontSize);
            var verticalShift = new PdfPoint(0, 0);
            // Lines are split at Environment.NewLine or "\n", the same split GetUnderLineSegments
            // uses.
            var splitString = new[] { Environment.NewLine, "\n" };
            var splitText = GetText().Split(splitString, StringSplitOptions.None);
            switch (verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    verticalShift.Add(direction.DeepCopy().Rotate(Math.PI / 2)).Scale(-fontSize*(splitText.Length*1.5-0.5));
                    break;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    verticalShift.Add(direction.DeepCopy().Rotate(Math.PI / 2)).Scale(-(fontSize*(splitText.Length*1.5-0.5)/2));
                    break;
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    break;
                case FluentPDF.Enum.VerticalAlignment.Baseline:
                    // The last line's baseline sits on the anchor, without the lift above it.
                    return verticalShift;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return shiftRotation.Add(verticalShift);
        }

        /// <summary>
        /// Combines each underline segment with a copy moved by Offset(fontSize), so the box covers
        /// the underlines and a font size beyond each one.
        /// </summary>
        private BoundingBox2D GetTextBoundingBox()
        {
            var boundingBoxElements = new List<IBoundingBox>();
            var segments = GetUnderLineSegments().ToList();
            boundingBoxElements.AddRange(segments);
            foreach (var segment in segments)
            {
                var segmentOffset = segment.DeepCopy().Offset(fontSize);
                boundingBoxElements.Add(segmentOffset);
            }

            return new BoundingBox2D(boundingBoxElements);
        }

        private void CreateUnderLines()
        {
            foreach (var underLineSegment in GetUnderLineSegments())
            {
                // Undoes Conversion.PointToMillimeter before handing the coordinates to the shape
                // builder.
                underLineSegment.Scale(1 / Conversion.PointToMillimeter);
                PdfBuilder.ContinueCanvas().AddShape().MoveTo(underLineSegment.Point1.GetX(), underLineSegment.Point1.GetY())
                    .LineTo(underLineSegment.Point2.GetX(), underLineSegment.Point2.GetY()).Set()
                    .Stroke(color).Build();
            }
        }

        /// <summary>
        /// Handles lines bottom-up, so extraShift grows by 1.5×fontSize for each line already done.
        /// Each segment is as wide as its measured line, shifted for alignment (Center by −width/2,
        /// Right by −width), and rotated toward direction about its anchoring end. It is then
        /// offset and moved by the text position; with fontSize 10 the offsets are −2.5 and 12.5.
        /// </summary>
        private IEnumerable<PdfLineSegment> GetUnderLineSegments()
        {
            var underLinesSegments = new List<PdfLineSegment>();
            var splitString = new[] { Environment.NewLine, "\n" };
            var splitText = GetText().Split(splitString, StringSplitOptions.None);
            var textPosition = GetTextPosition();
            double extraShift = 0;
            foreach (var words in splitText.AsEnumerable().Reverse())
            {
                var width = font.GetWidth(words, (float)fontSize);
                // The segment starts at the origin and is as long as the line's measured width.
                var underLine = new PdfLineSegment(new PdfPoint(0, 0), new PdfPoint(width, 0));
                if (textAlignment == HorizontalAlignment.Center)
                {
                    underLine.Subtract(new PdfPoint(width / 2, 0));
                }
                else if (textAlignment == HorizontalAlignment.Right)
                {
                    underLine.Subtract(new PdfPoint(width, 0));
                }

                switch (textAlignment)
                {
                    case HorizontalAlignment.Left:
                        underLine.RotateAroundPoint(underLine.Point1, direction);
                        break;
                    case HorizontalAlignment.Center:
                        underLine.RotateAroundPoint(underLine.GetCenter(), direction);
                        break;
                    case HorizontalAlignment.Right:
                        underLine.RotateAroundPoint(underLine.Point2, direction);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The offset is −0.25×fontSize plus the spacing of earlier lines, and the text
                // position from GetTextPosition is added after it.
                underLine.Offset(-0.25 * fontSize + extraShift).Add(textPosition);
                extraShift += 1.5 * fontSize;
                underLinesSegments.Add(underLine);
            }

            return underLinesSegments;
        }
    }
}

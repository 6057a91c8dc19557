/*
 * Draws the toggle button and attaches its layer-switching actions. Create first runs
 * SetTextHeight, which may widen Size and sets textHeight. It then places the eye and slashed-eye
 * glyphs, draws the icon on both layers through ButtonToggleIcons, writes the description once per
 * layer, and finally adds link actions over the button's rectangle. VisibleLayer and HiddenLayer
 * must already be set (the builder's SetGroup does this) before Create runs. Coordinates are kept
 * multiplied by Conversion.PointToMillimeter and are divided back where they are handed to other
 * builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Content.ButtonToggle.Content;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Style;
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Extgstate;
using iText.Kernel.Pdf.Layer;
using iText.Layout;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    internal class ButtonToggleLayerCreator : IBoundingBox
    {
        private PdfCanvas pdfCanvas;
        protected PdfPoint LowerLeftCorner;
        protected PdfPoint Size;
        protected TextStyle HiddenStyleObject = new TextStyle(FluentPDF.Enum.Color.LightGray);
        protected TextStyle VisibleStyleObject = new TextStyle();
        /// <summary>
        /// A random name is used unless AddToLayer replaces it.
        /// </summary>
        protected string LayerName = Guid.NewGuid().ToString();
        protected FluentPDF.Enum.VerticalAlignment VerticalAlignmentButton = FluentPDF.Enum.VerticalAlignment.Bottom;
        protected readonly List<string> LayersToHide = new List<string>();
        protected readonly List<string> LayersToShowOnHide = new List<string>();
        protected readonly List<string> NamesOfLayersToToggle;
        protected FluentPDF.Layer.Layer VisibleLayer;
        protected FluentPDF.Layer.Layer HiddenLayer;
        protected IBlockElement ButtonIcon;
        protected string ImageFromStream;
        protected string ButtonDescription;
        protected bool LayerIsSet;
        private float textHeight;
        /// <summary>
        /// Line-height multiplier used in SetTextHeight. Each line takes 1.3 font sizes.
        /// </summary>
        private float lineSpace = 1.3f;
        private readonly CanvasObject canvasObject;
        public ButtonToggleLayerCreator(CanvasObject canvasObject, List<string> namesOfLayersToToggle)
        {
            this.canvasObject = canvasObject;
            NamesOfLayersToToggle = namesOfLayersToToggle;
        }
        /// <summary>
        /// Works on a copy, so the stored corner is not changed by the alignment shift.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return LowerLeftCorner.DeepCopy().Add(AlignmentOffset());
        }

        public PdfPoint RightTopCorner()
        {
            return LeftLowerCorner().Add(Size);
        }

        internal void Create(PdfPoint offset)
        {
            SetTextHeight();
            pdfCanvas = canvasObject.GetLayerService().GetPdfCanvas();
            var pdfDocument = pdfCanvas.GetDocument();
            var textSize = GetMaxFontSize();
            // Half the button height above the corner, converted back by
            // 1/Conversion.PointToMillimeter into the units the canvas builders take.
            var eyeVisibilityPoint = LeftLowerCorner().Add(new PdfPoint(0, Size.GetY()/2)).Scale(1/Conversion.PointToMillimeter);
            var eyesIcons = new EyesIcons(canvasObject.PdfBuilder, VisibleLayer.GetName(), HiddenLayer.GetName(), VisibleStyleObject.Color, HiddenStyleObject.Color, eyeVisibilityPoint);
            eyesIcons.AddEye();
            eyesIcons.AddEyeSlash();
            // The description starts 30 units to the right of the eye, so the eye glyph sits in a
            // 30-unit column at the left. The rectangles below are shifted right by the same 30.
            var eyeSide = eyeVisibilityPoint.DeepCopy().Add(30/Conversion.PointToMillimeter,0);
            // The canvas offset is removed only now, after the eye point was taken. Only the
            // rectangles and links below use the shifted corner.
            LowerLeftCorner.Subtract(offset);
            var fullRectangle = new Rectangle((float) LeftLowerCorner().GetX() + 30, (float) LeftLowerCorner().GetY(), (float) Size.GetX(), (float) Size.GetY());
            // This rectangle reserves textHeight plus a quarter font size at the bottom for the
            // description, and another quarter font size at the top. Example: font 10 with one
            // line gives textHeight 11.5, so the icon area starts 14 higher and is 16.5 shorter
            // than the button.
            var descriptionRectangle = new Rectangle((float) LeftLowerCorner().GetX() + 30,
                (float) LeftLowerCorner().GetY() + textHeight + textSize / 4, (float) Size.GetX(),
                (float) Size.GetY() - textHeight - textSize / 2);
            // A stream image replaces any icon set earlier, sized to fit the same area as
            // descriptionRectangle.
            if (!string.IsNullOrWhiteSpace(ImageFromStream))
            {
                ButtonIcon = canvasObject.PdfBuilder.Add.Images().ImageFromStream().ReadCanvas(ImageFromStream)
                    .Height((Size.GetY() - textHeight - textSize / 2) / Conversion.PointToMillimeter).Width(Size.GetX() / Conversion.PointToMillimeter)
                    .Build().Build();
            }
            var buttonIcons = new ButtonToggleIcons(ButtonIcon, VisibleLayer, HiddenLayer, pdfCanvas,fullRectangle, descriptionRectangle);
            buttonIcons.AddInvisibleIcon();
            buttonIcons.AddVisibleIcon();
            SetDescription(eyeSide);
            // A plain toggle is enough unless extra layers must be hidden or shown. In that case
            // each state gets its own explicit action.
            if (LayersToHide.Any() || LayersToShowOnHide.Any())
            {
                AddLayerActionComplex(pdfDocument);
            }
            else
            {
                AddLayerToggleAction(pdfDocument);
            }
        }

        /// <summary>
        /// Moves the stored corner down so the given y becomes the top (full height) or the middle
        /// (half height). Bottom and Baseline need no shift, and any other value throws.
        /// </summary>
        protected PdfPoint AlignmentOffset()
        {
            switch (VerticalAlignmentButton)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    return new PdfPoint(0, -Size.GetY());
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    return new PdfPoint(0, -Size.GetY()/2);
                case FluentPDF.Enum.VerticalAlignment.Baseline:
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    return new PdfPoint(0, 0);
                default:
                    throw new ArgumentOutOfRangeException($"Not valid {VerticalAlignmentButton}");
            }
        }

        /// <summary>
        /// Splits the description on Environment.NewLine and "\n". Each line's width plus one font
        /// size plus 30 may widen Size. Example: two lines at font 10 give 2*10*1.3 - 10*0.3/2 =
        /// 24.5. An empty or null description returns early and leaves textHeight at 0.
        /// </summary>
        private void SetTextHeight()
        {
            if (string.IsNullOrEmpty(ButtonDescription))
            {
                return;
            }
            var newLines = new[] {Environment.NewLine, "\n"};
            var lines = ButtonDescription.Split(newLines, StringSplitOptions.None).ToList();
            var fontSize = GetMaxFontSize();
            var fonts = Fonts.Regular;
            foreach (var line in lines)
            {
                var lineWidth = fonts.GetWidth(line, fontSize) + fontSize + 30;
                Size.MaximumSize(new PdfPoint(lineWidth, 0));
            }
            textHeight = lines.Count * GetMaxFontSize() * lineSpace - GetMaxFontSize() * (lineSpace - 1)/2;
        }

        /// <summary>
        /// The text is written twice, once on each layer with that layer's colour and size, so it
        /// switches together with the button. With an icon, the text is moved from the vertical
        /// middle down by half the height less a quarter font size and is bottom-aligned beneath
        /// the icon. Without one, it is middle-aligned beside the eye.
        /// </summary>
        private void SetDescription(PdfPoint textLocation)
        {
            if (ButtonIcon != null)
            {
                textLocation.Subtract(0, (Size.GetY()/2-GetMaxFontSize()/4) / Conversion.PointToMillimeter);
                canvasObject.PdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(textLocation.GetX(), textLocation.GetY()).Append(ButtonDescription).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                    .AddToLayer(VisibleLayer.GetName()).Color(VisibleStyleObject.Color).FontSize(VisibleStyleObject.Size).Build();
                canvasObject.PdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(textLocation.GetX(), textLocation.GetY()).Append(ButtonDescription).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                    .AddToLayer(HiddenLayer.GetName()).Color(HiddenStyleObject.Color).FontSize(HiddenStyleObject.Size).Build();
            }
            else
            {
                canvasObject.PdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(textLocation.GetX(), textLocation.GetY()).Append(ButtonDescription).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .AddToLayer(VisibleLayer.GetName()).Color(VisibleStyleObject.Color).FontSize(VisibleStyleObject.Size).Build();
                canvasObject.PdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(textLocation.GetX(), textLocation.GetY()).Append(ButtonDescription).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .AddToLayer(HiddenLayer.GetName()).Color(HiddenStyleObject.Color).FontSize(HiddenStyleObject.Size).Build();
            }
        }
        /// <summary>
        /// One Toggle state flips the named layers together with both button layers. Because
        /// exactly one of the pair is on, each click swaps them.
        /// </summary>
        private void AddLayerToggleAction(PdfDocument pdfDocument)
        {
            var pdfDictionaries = NamesOfLayersToToggle.
               Select(layer => canvasObject.GetLayerService().GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            pdfDictionaries.Add(HiddenLayer.GetPdfLayer().GetPdfObject());
            pdfDictionaries.Add(VisibleLayer.GetPdfLayer().GetPdfObject());
            var action = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.Toggle, pdfDictionaries),
            });
            var lastPage = pdfDocument.GetLastPage();
            ActionCreator.CreateActionLink(action, lastPage, LeftLowerCorner(), RightTopCorner(), null, 6);
        }
        /// <summary>
        /// action1 turns off the named layers and the visible layer and turns on the hidden one.
        /// action2 turns on the named layers, the visible layer and LayersToShowOnHide, and turns
        /// off LayersToHide and the hidden layer.
        /// </summary>
        private void AddLayerActionComplex(PdfDocument pdfDocument)
        {
            var paths = new List<PdfDictionary>();
            foreach (var layers in NamesOfLayersToToggle.Select(nameOfLayersToToggle => canvasObject.GetLayerService().GetLayerWithName(nameOfLayersToToggle).GetPdfLayer()))
            {
                paths.Add(layers.GetPdfObject());
            }
            // offToggle is a separate list, so the later additions to paths reach action2 only.
            var offToggle = new List<PdfDictionary>(paths) { VisibleLayer.GetPdfLayer().GetPdfObject() };
            var onToggle = new List<PdfDictionary>();
            foreach (var layerToHide in LayersToHide)
            {
                onToggle.Add(canvasObject.GetLayerService().GetLayerWithName(layerToHide).GetPdfLayer().GetPdfObject());
            }
            var action1 = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.OFF, offToggle),
                new PdfActionOcgState(PdfName.ON, new List<PdfDictionary>{HiddenLayer.GetPdfLayer().GetPdfObject() })
            });
            paths.Add(VisibleLayer.GetPdfLayer().GetPdfObject());
            foreach (var layerToShow in LayersToShowOnHide)
            {
                paths.Add(canvasObject.GetLayerService().GetLayerWithName(layerToShow).GetPdfLayer().GetPdfObject());
            }

            var action2 = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.ON, paths),
                new PdfActionOcgState(PdfName.OFF, new List<PdfDictionary>(onToggle){HiddenLayer.GetPdfLayer().GetPdfObject() })
            });
            var lastPage = pdfDocument.GetLastPage();
            // Both links cover the same rectangle. Each is passed one of the two layers, so each
            // state has its own link.
            ActionCreator.CreateActionLink(action1, lastPage, LeftLowerCorner(), RightTopCorner(), VisibleLayer.GetPdfLayer(), 6);
            ActionCreator.CreateActionLink(action2, lastPage, LeftLowerCorner(), RightTopCorner(), HiddenLayer.GetPdfLayer(), 6);
        }

        /// <summary>
        /// The larger of the two style sizes, so the layout fits whichever style is shown.
        /// </summary>
        private float GetMaxFontSize()
        {
            return Math.Max(VisibleStyleObject.Size, HiddenStyleObject.Size);
        }
    }
}

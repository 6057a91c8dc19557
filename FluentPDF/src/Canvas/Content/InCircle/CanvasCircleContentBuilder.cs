/*
 * Draws a text label inside a circle on a canvas. The styled text is wrapped in a one-cell iText
 * table and laid out once to measure it. The circle's radius is half the larger of the width and
 * height, plus 1.5. Create adds the circle path, with at most one action attached, and then adds
 * the table centred on the insertion point through the canvas builder. Construct has to run first,
 * because it sets the canvas object, the PDF builder and the action that every other member reads.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content.Text;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;

namespace FluentPDF.Canvas.Content.InCircle
{
    internal partial class CanvasCircleContentBuilder : UnicodeTextBuilder<ICanvasCircleContentBuilder>,
        ICanvasCircleContentBuilder, ICanvasObject
    {
        /// <summary>
        /// Shared with every builder returned by TextStyle; ContentTable reads its bold, italic,
        /// underline, colour and size flags each time the table is rebuilt.
        /// </summary>
        internal TextStyle TextStyleObject = new TextStyle();
        private CanvasObject canvasObject;
        private PdfPoint insertionPoint;
        private string layerName;
        private FluentPDF.Action.Action<ICanvasCircleContentBuilder> action;
        private string groupName;

        /// <summary>
        /// A new builder is made on each access, but all of them write into the same
        /// TextStyleObject, so style settings pile up across calls.
        /// </summary>
        public ITextStyleBuilder<ICanvasCircleContentBuilder> TextStyle => new TextStyleBuilder<ICanvasCircleContentBuilder>(this, TextStyleObject);
        
        public IAction<ICanvasCircleContentBuilder> Action => action;

        public ICanvasCircleContentBuilder InsertionPoint(double x, double y)
        {
            // The offset is added once, when this method runs, so a TranslateNewObjectsBy call
            // made afterwards does not move this point.
            insertionPoint = new PdfPoint(x, y).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public ICanvasCircleContentBuilder AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }

        /// <summary>
        /// Nothing is drawn here; it hands back the canvas builder so chaining can continue, and
        /// the drawing happens in Create.
        /// </summary>
        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public PdfPoint LeftLowerCorner()
        {
            var table = ContentTable();
            PdfPoint size = GetSize(table);
            // For text measured at 20 by 8, the radius is 20 / 2 + 1.5 = 11.5, so the corners lie
            // 11.5 from the centre on both axes before scaling.
            double radius = Math.Max(size.GetX(), size.GetY()) / 2 + 1.5;
            // Works on a copy, so insertionPoint stays unchanged; the result is scaled by
            // Conversion.PointToMillimeter, while Create draws with the unscaled radius.
            return insertionPoint.DeepCopy().Subtract(radius, radius).Scale(Conversion.PointToMillimeter);
        }

        public PdfPoint RightTopCorner()
        {
            var table = ContentTable();
            PdfPoint size = GetSize(table);
            double radius = Math.Max(size.GetX(), size.GetY()) / 2 + 1.5;
            return insertionPoint.DeepCopy().Add(radius, radius).Scale(Conversion.PointToMillimeter);
        }

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            // Stored on the shared canvas object and read only by InsertionPoint calls made after
            // this one.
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
            // The table is rebuilt and measured again on each call, so style changes made after
            // the corner queries are still used here.
            var table = ContentTable();
            PdfPoint size = GetSize(table);
            double radius = Math.Max(size.GetX(), size.GetY()) / 2 + 1.5;
            IPathBuilder pathBuilder = canvasObject.CanvasBuilder.AddShape().Circle()
                .Center(insertionPoint.GetX(), insertionPoint.GetY())
                .Radius(radius);

            // Only one action is attached: a tooltip wins over a hyperlink, and a hyperlink wins
            // over a reference.
            if (action.GetHasToolTip())
            {
                pathBuilder.Action.ToolTip().Add(action.GetToolTip()).Build();
            }
            else if (action.GetHasHyperlink())
            {
                pathBuilder.Action.Hyperlink(action.GetURI());
            }
            else if (action.GetHasReferenceTo())
            {
                pathBuilder.Action.ReferenceTo(action.GetReferenceTo());
            }

            // The circle is added before the text content, with a white fill and a black stroke,
            // on the same layer as the text.
            pathBuilder
                .Set()
                .Fill(FluentPDF.Enum.Color.White)
                .Stroke(FluentPDF.Enum.Color.Black)
                .AddToLayer(layerName)
                .Build();

            // The anchor is nudged 0.2 right and 0.5 down from the circle's centre, and the table
            // is centred on it both ways.
            canvasObject.CanvasBuilder.AddContent()
                    .RelativeToCanvas(insertionPoint.GetX() + 0.2, insertionPoint.GetY() - .5)
                    .AddToLayer(layerName)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Add(table)
                    .Build();
        }

        /// <summary>
        /// Adds no constraint to any no-overlap group.
        /// </summary>
        public void SetGroup()
        {
        }

        public CloseToolTipLayer CreateAction()
        {
            // The circle's action is attached to its path in Create, so no tooltip layer is
            // returned here.
            return null;
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.CircleContent;
        }

        public long GetZIndex()
        {
            return CanvasType.CircleContent.GetZIndex(canvasObject.ZIndex);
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
            // Has to run before any other member, because canvasObject and action stay null until
            // then; SetBuilder registers this instance with the Unicode text base.
            PdfBuilder = inputCanvasObject.PdfBuilder;
            canvasObject = inputCanvasObject;
            action = new FluentPDF.Action.Action<ICanvasCircleContentBuilder>(this, inputCanvasObject);
            SetBuilder(this);
            return this;
        }

        public ICanvasCircleContentBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }
        
        private iText.Layout.Element.Table ContentTable()
        {
            // The text goes through the PDF builder's text chain so it gets the same styling path
            // as ordinary document text, with each flag applied only when set.
            var cellContentBuilder = PdfBuilder.Add.Text(GetText()).TextStyle;
            if (TextStyleObject.IsBold)
            {
                cellContentBuilder.Bold();
            }
            
            if (TextStyleObject.IsItalic)
            {
                cellContentBuilder.Italic();
            }

            if (TextStyleObject.IsUnderline)
            {
                cellContentBuilder.UnderLine();
            }
            
            cellContentBuilder.Color(TextStyleObject.Color).Size((double)TextStyleObject.Size);
            
            // Return and the two Build calls step back out of the fluent chain to yield the
            // finished layout element.
            var text = cellContentBuilder.Return().Build().Build();
            
            // A borderless one-column table with zero padding and margin, so the measured box fits
            // the text itself.
            var table = new iText.Layout.Element.Table(1)
                .SetPadding(0)
                .SetMargin(0);
            
            table.AddCell(new iText.Layout.Element.Cell()
                .Add(text)
                .SetMargin(0)
                .SetPadding(0)
                .SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            return table;
        }

        private PdfPoint GetSize(iText.Layout.Element.IElement table)
        {
            Rectangle rectangle = canvasObject.CanvasBuilder.Page.GetPageSize();
            Rectangle effectiveArea = PdfBuilder.Document.GetPageEffectiveArea(new PageSize(rectangle));
            // The table is laid out against the current page's effective area only to read its
            // occupied box; it is never placed on the page.
            Rectangle boundingBox = table.CreateRendererSubTree()
                .SetParent(PdfBuilder.Document.GetRenderer())
                .Layout(new iText.Layout.Layout.LayoutContext(new iText.Layout.Layout.LayoutArea(0, effectiveArea)))
                .GetOccupiedArea().GetBBox();
            // Width and height are divided by Conversion.PointToMillimeter before they are
            // returned.
            return new PdfPoint(boundingBox.GetWidth(), boundingBox.GetHeight()).Scale(1.0 / Conversion.PointToMillimeter);
        }
        
        public ICanvasCircleContentBuilder SetGroupName(string groupName)
        {
            this.groupName = groupName;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            // Font size 10 with factor 2 becomes 20; then the positions are scaled by the same
            // factor.
            TextStyleObject.Size *= (float)scalingFactor;
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Scales the insertion point and the stored offset in place, so repeated calls compound.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            insertionPoint.Scale(scalingFactor);
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }
    }
}

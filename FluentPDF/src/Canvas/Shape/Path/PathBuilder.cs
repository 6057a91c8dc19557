/*
 * Collects commands for one vector path, then styles, transforms and paints it through iText's
 * PdfCanvas. Coordinate calls multiply their inputs by Conversion.PointToMillimeter and add the
 * offset from TranslateNewObjectsBy before appending a command to the path list, which the Circle,
 * Arc and Symbol builders also append to. Set folds every command's corners into a bounding box
 * that Translate, Rotate and ScaleEverythingExceptFontSize keep in step with the commands.
 * Construct must run first: the offset, layer service, canvas builder and action all come from the
 * CanvasObject it stores. Create saves state, applies the style, emits every command, paints once
 * and restores.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Extgstate;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class PathBuilder : IPathBuilder, IShapeStyleBuilder, ICanvasObject
    {
        /// <summary>
        /// Set by Construct; nearly every member reads the offset, layer service, canvas builder or
        /// z-order data from it, so it must not be null when they run.
        /// </summary>
        private CanvasObject canvasObject;

        /// <summary>
        /// Color.None on stroke or fill means that part is not painted; DrawPath picks the paint
        /// operator from which of the two are set.
        /// </summary>
        private Color strokeColor = Color.None;
        private Color fillColor = Color.None;
        private LineStyle lineStyle = FluentPDF.Enum.LineStyle.Solid;
        /// <summary>
        /// LineWidth stores this raw, while LineWidthMillimeter multiplies by
        /// Conversion.PointToMillimeter; a null stays null through scaling and makes SetStyle skip
        /// SetLineWidth.
        /// </summary>
        private double? strokeLineWidth = 0.1f;
        /// <summary>
        /// Null leaves the canvas opacity untouched; otherwise SetStyle clamps it into 0..1.
        /// </summary>
        private double? opacity;
        private bool evenOddRule;
        /// <summary>
        /// The box starts inverted, lower-left at +10^6 and top-right at -10^6, so folding in the
        /// first command's corners through MinimumSize and MaximumSize replaces both, as long as
        /// coordinates stay inside ±10^6. Rotate resets to the same values.
        /// </summary>
        private PdfPoint leftLowerCorner = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
        private PdfPoint rightTopCorner = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));
        
        /// <summary>
        /// Shared with the Circle, Arc and Symbol builders; list order is the drawing order in
        /// Create.
        /// </summary>
        private readonly List<IPathCommand> path = new List<IPathCommand>();
        private FluentPDF.Action.Action<IPathBuilder> action;
        private string layerName = null;

        public IAction<IPathBuilder> Action => action;

        /// <summary>
        /// Only later coordinate calls use the offset; commands already in the path keep their
        /// positions. The offset is added after unit conversion, so it is not itself multiplied by
        /// Conversion.PointToMillimeter.
        /// </summary>
        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            canvasObject.OffsetFromOriginalOrigo =  new PdfPoint(x, y);

            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            // Stored as a copy because ScaleEverythingExceptFontSize scales the stored offset in
            // place, which would otherwise change the caller's point.
            canvasObject.OffsetFromOriginalOrigo = point.DeepCopy();
            
            return this;
        }

        /// <summary>
        /// With factor f for Conversion.PointToMillimeter and offset (5, 0), MoveTo(10, 2) stores
        /// (10f + 5, 2f).
        /// </summary>
        public IPathBuilder MoveTo(double x, double y)
        {
            y *= Conversion.PointToMillimeter;
            x *= Conversion.PointToMillimeter;

            var offset = canvasObject.OffsetFromOriginalOrigo;

            x += offset.GetX();
            y += offset.GetY();
            
            path.Add(new MoveToCommand(x, y));

            return this;
        }

        public IPathBuilder LineTo(double x, double y)
        {
            y *= Conversion.PointToMillimeter;
            x *= Conversion.PointToMillimeter;

            var offset = canvasObject.OffsetFromOriginalOrigo;

            x += offset.GetX();
            y += offset.GetY();

            path.Add(new LineToCommand(x, y));

            return this;
        }
        
        /// <summary>
        /// NaN fills the second control point slot to mark it as not given; CurveCommand decides
        /// how such a curve is drawn.
        /// </summary>
        public IPathBuilder CurveFromTo(double x1, double y1, double x3, double y3)
        {
            x1 *= Conversion.PointToMillimeter;
            y1 *= Conversion.PointToMillimeter;
            x3 *= Conversion.PointToMillimeter;
            y3 *= Conversion.PointToMillimeter;
            
            var offset = canvasObject.OffsetFromOriginalOrigo;

            x1 += offset.GetX();
            y1 += offset.GetY();
            x3 += offset.GetX();
            y3 += offset.GetY();
            
            path.Add(new CurveCommand(x1, y1, double.NaN, double.NaN, x3, y3));

            return this;
        }

        public IPathBuilder CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            x1 *= Conversion.PointToMillimeter;
            y1 *= Conversion.PointToMillimeter;
            x2 *= Conversion.PointToMillimeter;
            y2 *= Conversion.PointToMillimeter;
            x3 *= Conversion.PointToMillimeter;
            y3 *= Conversion.PointToMillimeter;
            
            var offset = canvasObject.OffsetFromOriginalOrigo;

            x1 += offset.GetX();
            y1 += offset.GetY();
            x2 += offset.GetX();
            y2 += offset.GetY();
            x3 += offset.GetX();
            y3 += offset.GetY();
            
            path.Add(new CurveCommand(x1, y1, x2, y2, x3, y3));

            return this;
        }
        
        /// <summary>
        /// Counterpart to CurveFromTo: the first control point is NaN, and only the second control
        /// point and the end point are given.
        /// </summary>
        public IPathBuilder CurveTo(double x2, double y2, double x3, double y3)
        {
            x2 *= Conversion.PointToMillimeter;
            y2 *= Conversion.PointToMillimeter;
            x3 *= Conversion.PointToMillimeter;
            y3 *= Conversion.PointToMillimeter;
            
            var offset = canvasObject.OffsetFromOriginalOrigo;

            x2 += offset.GetX();
            y2 += offset.GetY();
            x3 += offset.GetX();
            y3 += offset.GetY();
            
            path.Add(new CurveCommand(double.NaN, double.NaN, x2, y2, x3, y3));

            return this;
        }

        /// <summary>
        /// The builder gets this instance and the same path list, so its commands land in order
        /// with the rest, plus the current offset so its coordinates match those of MoveTo and
        /// LineTo.
        /// </summary>
        public ICenterBuilder<IRadiusBuilder<IPathBuilder>> Circle()
        {
            return new CircleBuilder(this, path).TranslateNewObjectsBy(canvasObject.OffsetFromOriginalOrigo);
        }

        public ICenterBuilder<IRadiusBuilder<Arc.IStartAngle>> Arc()
        {
            return new Arc.ArcBuilder(this, path).TranslateNewObjectsBy(canvasObject.OffsetFromOriginalOrigo);
        }

        public Symbol.ISymbolBuilder<ICenterBuilder<Symbol.ISizeBuilder<IPathBuilder>>> Symbol()
        {
            return new Symbol.SymbolBuilder(this, path).TranslateNewObjectsBy(canvasObject.OffsetFromOriginalOrigo);
        }

        public IPathBuilder Close()
        {
            path.Add(new CloseCommand());
            
            return this;
        }

        /// <summary>
        /// Grows the box by every command's corners without resetting it, so commands appended
        /// after this call are not covered until Set runs again.
        /// </summary>
        public IShapeStyleBuilder Set()
        {
            foreach (var pathCommand in path)
            {
                leftLowerCorner.MinimumSize(pathCommand.LeftLowerCorner());
                rightTopCorner.MaximumSize(pathCommand.RightTopCorner());
            }
            
            return this;
        }
        
        public IShapeStyleBuilder LineWidth(double lineWidth)
        {
            strokeLineWidth = lineWidth;
            return this;
        }

        public IShapeStyleBuilder LineWidthMillimeter(double lineWidth)
        {
            strokeLineWidth = lineWidth * Conversion.PointToMillimeter;
            return this;
        }

        public IShapeStyleBuilder Stroke(Color color)
        {
            strokeColor = color;
            return this;
        }

        public IShapeStyleBuilder Fill(Color color)
        {
            fillColor = color;
            return this;
        }

        public IShapeStyleBuilder Opacity(double inputOpacity)
        {
            opacity = inputOpacity;
            return this;
        }

        /// <summary>
        /// DrawPath honours this only when a fill colour is set; stroke-only paths ignore it.
        /// </summary>
        public IShapeStyleBuilder EvenOdd()
        {
            evenOddRule = true;
            return this;
        }

        public IShapeStyleBuilder LineStyle(LineStyle inputLineStyle)
        {
            lineStyle = inputLineStyle;
            return this;
        }

        public IShapeStyleBuilder PointStyle(PointStyle inputPointStyle, bool filled = true)
        {
            return this;
        }
        
        /// <summary>
        /// Moves commands already in the path and both corners by the same converted amount, so the
        /// box stays valid without recomputing; the offset for future commands is left alone.
        /// </summary>
        public IShapeStyleBuilder Translate(double x, double y)
        {
            x *= Conversion.PointToMillimeter;
            y *= Conversion.PointToMillimeter;
            
            foreach (var pathCommand in path)
            {
                pathCommand.Translate(x, y);
            }
            
            leftLowerCorner.Translate(new PdfPoint(x,y));
            rightTopCorner.Translate(new PdfPoint(x,y));

            return this;
        }

        public IShapeStyleBuilder Translate(PdfPoint point)
        {
            var x = point.GetX() * Conversion.PointToMillimeter;
            var y = point.GetY() * Conversion.PointToMillimeter;
            
            foreach (var pathCommand in path)
            {
                pathCommand.Translate(x, y);
            }
            
            leftLowerCorner.Translate(new PdfPoint(x,y));
            rightTopCorner.Translate(new PdfPoint(x,y));

            return this;
        }

        /// <summary>
        /// Each command rotates itself, then the box is rebuilt from scratch, because the old
        /// corners no longer bound the rotated points.
        /// </summary>
        public IShapeStyleBuilder Rotate(double angle)
        {
            foreach (var pathCommand in path)
            {
                pathCommand.Rotate(angle);
            }
            
            leftLowerCorner = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
            rightTopCorner = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));

            foreach (var pathCommand in path)
            {
                leftLowerCorner.MinimumSize(pathCommand.LeftLowerCorner());
                rightTopCorner.MaximumSize(pathCommand.RightTopCorner());
            }
            
            return this;
        }
        
        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public PdfPoint LeftLowerCorner()
        {
            return leftLowerCorner;
        }

        public PdfPoint RightTopCorner()
        {
            return rightTopCorner;
        }

        public IShapeStyleBuilder AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }
        
        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Scales line width, both corners, the stored offset that later coordinate calls add, and
        /// each command, so box and commands stay consistent.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            strokeLineWidth = this.strokeLineWidth * scalingFactor;
            leftLowerCorner.Scale(scalingFactor);
            rightTopCorner.Scale(scalingFactor);
            
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            
            foreach (var pathCommand in path)
            {
                pathCommand.ScaleEverythingExceptFontSize(scalingFactor);
            }
        }

        public void SetGroup()
        {
        }

        /// <summary>
        /// The layer wraps everything; SaveState comes before SetStyle so width, colours, dash and
        /// opacity end at RestoreState. All commands are emitted relative to CanvasBuilder.Offset
        /// and painted once by DrawPath, so the whole path shares one style. FinishDrawing runs
        /// after RestoreState, outside that style.
        /// </summary>
        public void Create()
        {
            var layerService = canvasObject.GetLayerService();
            var pdfCanvas = layerService.GetPdfCanvas();

            layerService.BeginLayer(layerName);
            
            pdfCanvas.SaveState();
            SetStyle(pdfCanvas);
            
            foreach (var pathCommand in path)
            {
                pathCommand.Create(pdfCanvas, canvasObject.CanvasBuilder.Offset);
            }
            
            DrawPath(pdfCanvas);
            
            pdfCanvas.RestoreState();

            foreach (var pathCommand in path)
            {
                pathCommand.FinishDrawing(pdfCanvas);
            }
            
            layerService.EndLayer();
        }

        /// <summary>
        /// For a two-command path with a stroke colour and width over 3, such as one thick segment,
        /// the box is widened by half the width perpendicular to its diagonal so the hit area
        /// covers the stroke. Example: width 8, box (0,0) to (10,0): the perpendicular unit vector
        /// (0,1) scaled by 4 gives (0,4), so lower-left becomes (0,-4) and top-right (10,4). In
        /// both branches the corners pass through Translate with CanvasBuilder.Offset and false
        /// before reaching the action.
        /// </summary>
        public CloseToolTipLayer CreateAction()
        {
            if (path.Count == 2 && strokeColor != Color.None && strokeLineWidth != null && strokeLineWidth.Value > 3)
            {
                var extraRadius = strokeLineWidth.Value / 2;

                var translatePoint = new PdfPoint(leftLowerCorner, rightTopCorner).PerpendicularCounterClockwise().ConvertToUnitVector().Scale(extraRadius);
                
                // Shifting copies in both directions and keeping the extremes means the corner can
                // only grow, whichever way the perpendicular points.
                leftLowerCorner.MinimumSize(leftLowerCorner.DeepCopy().Translate(translatePoint)).MinimumSize(leftLowerCorner.DeepCopy().Translate(translatePoint, false));
                rightTopCorner.MaximumSize(rightTopCorner.DeepCopy().Translate(translatePoint)).MaximumSize(rightTopCorner.DeepCopy().Translate(translatePoint, false));
                
                var toolTipLayer = action.CreateAction(canvasObject.CanvasBuilder.Page, leftLowerCorner.Translate(canvasObject.CanvasBuilder.Offset, false), rightTopCorner.Translate(canvasObject.CanvasBuilder.Offset, false), canvasObject.GetLayerService(), layerName, 6d);
                
                return toolTipLayer;
            }

            return action.CreateAction(canvasObject.CanvasBuilder.Page, leftLowerCorner.Translate(canvasObject.CanvasBuilder.Offset, false), rightTopCorner.Translate(canvasObject.CanvasBuilder.Offset, false), canvasObject.GetLayerService(), layerName, 6d);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.PathBuilder;
        }

        public long GetZIndex()
        {
            return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
        }

        public IPathBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public IPathBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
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

        public IPathBuilder SetGroupName(string groupName)
        {
            canvasObject.GroupName = groupName;
            return this;
        }
        
        /// <summary>
        /// Must run before any other member; it also builds the action bound to this builder and
        /// the CanvasObject.
        /// </summary>
        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            canvasObject = inputCanvasObject;
            action = new FluentPDF.Action.Action<IPathBuilder>(this, canvasObject);
            
            return this;
        }

        /// <summary>
        /// Fill wins when set, otherwise stroke, which may itself be Color.None.
        /// </summary>
        internal Color GetArrowColor()
        {
            return fillColor != Color.None ? fillColor : strokeColor;
        }
        
        /// <summary>
        /// Only settings that are set reach the canvas; unset ones keep what the saved graphics
        /// state already had.
        /// </summary>
        private void SetStyle(PdfCanvas pdfCanvas)
        {
            if (strokeLineWidth != null)
            {
                pdfCanvas.SetLineWidth((float) strokeLineWidth.Value);
            }
            
            if (strokeColor != Color.None)
            {
                pdfCanvas.SetStrokeColor(Common.Conversion.Color(strokeColor));
            }
            if (fillColor != Color.None)
            {
                pdfCanvas.SetFillColor(Common.Conversion.Color(fillColor));
            }
            
            if (lineStyle == FluentPDF.Enum.LineStyle.Dashed)
            {
                // iText's three-argument form: 3 units on, 5 off, phase 1. Solid sets nothing
                // here.
                pdfCanvas.SetLineDash(3f, 5f, 1f);
            }
            
            if (opacity != null)
            {
                // 1.4 gives 1 and -0.2 gives 0; the same value goes to separate fill and stroke
                // ExtGStates.
                var opacityValue = (float) Math.Max(Math.Min((float) opacity.Value, 1f), 0f);
                
                pdfCanvas.SetExtGState(new PdfExtGState().SetFillOpacity(opacityValue));
                pdfCanvas.SetExtGState(new PdfExtGState().SetStrokeOpacity(opacityValue));
            }
        }
        
        /// <summary>
        /// Chooses one PDF paint operator: fill and stroke both set gives fill then stroke, only
        /// fill gives fill, only stroke gives stroke, and neither ends the path unpainted so the
        /// built path is still consumed.
        /// </summary>
        private void DrawPath(PdfCanvas pdfCanvas)
        {
            if (fillColor != Color.None && strokeColor != Color.None)
            {
                if (evenOddRule) pdfCanvas.EoFillStroke();
                else pdfCanvas.FillStroke();
            }
            else if (fillColor != Color.None)
            {
                if (evenOddRule) pdfCanvas.EoFill();
                else pdfCanvas.Fill();
            }
            else if (strokeColor != Color.None)
            {
                pdfCanvas.Stroke();
            }
            else
            {
                pdfCanvas.EndPath();
            }
        }
    }
}

/*
 * Draws an elevation plane onto a PDF canvas by handing each kind of object to an injected drawer,
 * gated by ShowObjects flags. CreatePlane is the entry point. It continues the builder's current
 * canvas and stores the flags in a field that every private step reads. It then draws geometry,
 * grid lines, storeys and names, adds result layers only when the building has a load combination,
 * and draws the coordinate system last. Hide-layer buttons are placed from the object recorded
 * under the "LeftSidePanel" build reference. CreateStoreyCanvas separately opens a canvas placed
 * according to the largest load symbol sizes.
 */
using System;
using System.IO;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using log4net;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object.Load.Point;
using PrefabPrint.Print.Drawing.Layers;
using PrefabPrint.Print.Drawing.Layers.Force;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Enums;

namespace PrefabPrint.Print.Drawing.Elevation
{
    public class PdfCanvasElevation
    {
        private readonly IPdfBuilder pdfBuilder;
     
        private readonly IBuildingSelector buildingSelector;
      
        private readonly PdfIcons pdfIcons;
        /// <summary>
        /// Set by CreatePlane. Every private drawing step returns early based on these flags, so
        /// they must be assigned before any step runs.
        /// </summary>
        private ShowObjects visibleObjectsInPrint;
        private readonly PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults;
        private readonly PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults;
        private readonly PdfCanvasShells pdfCanvasShells;
        private readonly PdfCanvasBars pdfCanvasBars;
        private readonly PdfCanvasGridLines pdfCanvasGridLines;
        private readonly PdfCanvasStoreyLabel pdfCanvasStoreyLabel;
        private readonly PdfCanvasDimensionLines pdfCanvasDimensionLines;
        private readonly PdfCanvasPointLoads pdfCanvasPointLoads;
        private readonly PdfCanvasLineLoads pdfCanvasLineLoads;
        private readonly PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage;
        private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
        private readonly PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem;
        private readonly LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder;
        private readonly PdfPointConnectionResults pdfPointConnectionResults;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
     
    
        /// <summary>
        /// Current canvas. CreatePlane replaces it, and Covers and Bars overwrite it with the
        /// canvas their drawers return.
        /// </summary>
        protected ICanvasBuilderFacade Canvas;

        private readonly PdfCanvasDimensionResults pdfCanvasDimensionResults;

        public PdfCanvasElevation(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfIcons pdfIcons, PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults, PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults, PdfCanvasShells pdfCanvasShells, PdfCanvasBars pdfCanvasBars, PdfCanvasGridLines pdfCanvasGridLines, PdfCanvasStoreyLabel pdfCanvasStoreyLabel, PdfCanvasDimensionLines pdfCanvasDimensionLines, PdfCanvasPointLoads pdfCanvasPointLoads, PdfCanvasDimensionResults pdfCanvasDimensionResults, PdfCanvasLineLoads pdfCanvasLineLoads, PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage, PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces, PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem, LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder, PdfPointConnectionResults pdfPointConnectionResults)
        {
            this.pdfBuilder = pdfBuilder;
       
            this.buildingSelector = buildingSelector;
        
            this.pdfIcons = pdfIcons;
            this.pdfCanvasIntersectingBarResults = pdfCanvasIntersectingBarResults;
            this.pdfCanvasBarOnPlaneResults = pdfCanvasBarOnPlaneResults;
            this.pdfCanvasShells = pdfCanvasShells;
            this.pdfCanvasBars = pdfCanvasBars;
            this.pdfCanvasGridLines = pdfCanvasGridLines;
            this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
            this.pdfCanvasDimensionLines = pdfCanvasDimensionLines;
            this.pdfCanvasPointLoads = pdfCanvasPointLoads;
            this.pdfCanvasDimensionResults = pdfCanvasDimensionResults;
            this.pdfCanvasLineLoads = pdfCanvasLineLoads;
            this.pdfCanvasRebarAnchorage = pdfCanvasRebarAnchorage;
            this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
            this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
            this.layerForceValuesCanvasBuilder = layerForceValuesCanvasBuilder;
            this.pdfPointConnectionResults = pdfPointConnectionResults;
        }

        public ICanvasBuilderFacade CreateStoreyCanvas(bool offsetCanvas = true)
        {
            // The canvas x is the larger of the maximum line load and point force symbol sizes,
            // plus a fixed 265 when offsetCanvas is true. For example, sizes 40 and 30 give 305
            // with the offset and 40 without it.
            var width = Math.Max(pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(), pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());
            var xValue = offsetCanvas ? 250 + 15 : 0;

            return pdfBuilder.Add.Canvas().HereAt(xValue+width).LeftTop();
        }



        public ICanvasBuilderFacade CreatePlane(ShowObjects showObjects)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            visibleObjectsInPrint = showObjects;
         
            var pdfPoint = pdfBuilder.Get.GetPageSize();
            var canvasPoint = Canvas.LeftLowerCorner(true);

            // The header width is the room from the canvas's left lower corner to the page's right
            // edge, less 60.
            var width = pdfPoint.GetX() - canvasPoint.GetX() - 60;
            // The header goes to the right of the building: the 2D bounding box maximum is scaled
            // by 10, the same factor used for element names, then shifted 80 in x.
            var positionHeader = buildingSelector.Location.Get.BoundingBox2D().MaximumPoint.Scale(10).Add(80,0);
            positionHeader.MaximumSize(new Point2D(width, double.MinValue));
            // The header layer is always built, kept out of the layer list and excluded from
            // printing, even when no header text is added to it.
            Canvas.Layer.Name("LayerNameHeader").HideInLayers().DoNotPrintLayer().Build();
       
            if (pdfBuilder.Settings.GetPrintLayerButtons())
            {
                // The header text registers the "LeftSidePanel" build reference, which the later
                // hide-layer buttons look up to position themselves.
                Canvas.AddText().RelativeToCanvas(positionHeader.X, positionHeader.Y+5)
                    .Append(printingLanguage.Layers).SetBuildReference("LeftSidePanel")
                    .FontSize(16).AddToLayer("LayerNameHeader").Build();  
            }
           
           
            // Geometry layers and their buttons are created in this call order, so buttons are
            // added to the left panel in the same sequence.
            DimensionLines();
            Shells();
            Covers();
            Bars();
            RebarAnchorage();
            
            GridLines();
            Storeys();
            ShellElementNames();


            //Calculation results
            if (buildingSelector.Loads.Get.LoadCombination()!=null)
            {
                // Within the result block, the force value layer is built first, before any of the
                // result drawers run.
                ForceTagLayer();
                PointLoads();
                LineLoads();
                DimensionResults();
                RebarAnchorageForces();
                BarResults();
             
                PointConnectionResults();
            }
          

            
            // The coordinate system is drawn last, whether or not a load combination exists.
            CoordinateSystem();
            return Canvas;
        }

        private  void PointConnectionResults()
        {
            if (!visibleObjectsInPrint.PointConnectionResults)
            {
                return;
            }
            pdfPointConnectionResults.SingleLoadCombination();
        }

        private void CoordinateSystem()
        {
            if (!visibleObjectsInPrint.CoordinateSystem)
            {
                return;
            }
            pdfCanvasCoordinateSystem.Create();
        }
       

        private  void RebarAnchorageForces()
        {
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn)
            {
                return;
            }

            pdfCanvasRebarAnchorageForces.CreateRebarAnchorages();

        }

        private void Shells()
        {
            if (!visibleObjectsInPrint.ShellsIsDrawn)
            {
                return;
            }

            // A walls layer is created only if walls exist, and a plates layer only if some FEM
            // mark is not a wall, so no empty layer is added. The shells are drawn either way.
            if (buildingSelector.Shells().GetWalls().Any())
            {
                Canvas.Layer.Name(elementTypesLanguage.Walls.UppercaseFirst()).
                    HideInLayers().Build();
            }
            if (buildingSelector.Shells().GetFEMMarks().Where(x => x.Mark.Type!=Domain.DataTransferObject.Enums.ElementType.Wall).Any())
            {
                Canvas.Layer.Name(elementTypesLanguage.Plates.UppercaseFirst()).
                    HideInLayers().Build();
            }
            pdfCanvasShells.Create();
        }

        private void ShellElementNames()
        {
            if (!visibleObjectsInPrint.ElementNameIsShown)
            {
                return;
            }

            foreach (var buildingMarkElement in buildingSelector.Shells().SelectAll())
            {
                var point2D = buildingMarkElement.Element.GetPlacement2D();
                // Keeps only edges that start on the local x = 0 line, within 1e-6. A shell with
                // no such edge gets no name label.
                var edges = buildingMarkElement.Mark.Geometry.OuterGeometry.Edges
                    .Where(x => Math.Abs(x.GetStartPoint2D().X) < Math.Pow(10, -6)).ToList();

                if (edges.Any())
                {
                    // The label sits at the lowest such start point, offset by the placement and
                    // scaled by 10. For example, placement (2, 3) and lowest y 0.5 give (20, 35).
                    var min = edges.Min(x => x.GetStartPoint2D().Y);
                    // Wall names go to the walls layer; every other shell type goes to the plates
                    // layer.
                    var layerName = buildingMarkElement.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Wall
                        ? elementTypesLanguage.Walls
                        : elementTypesLanguage.Plates;
                    Canvas.AddText().RelativeToCanvas(point2D.X * 10,( min+point2D.Y) * 10)
                        .Append(buildingMarkElement.Element.Name).AddToLayer(layerName)
                        .FontSize(8)
                        .Build();
                }
            }
        }

        private void Covers()
        {
            if (!visibleObjectsInPrint.CoversIsDrawn)
            {
                return;
            }

            foreach (var femMark in buildingSelector.Shells().GetCovers())
            {
                // Each cover is drawn in red. The canvas returned by the geometry helper replaces
                // the current one before the next cover is drawn.
                Canvas = PdfCanvasGeometry.DrawPlaneElements(Canvas, femMark, Color.Red);
            }
        }

        private void Bars()
        {
            // Bars are always handed to the bar drawer; the on-plane, intersecting and name flags
            // decide what it actually draws.
            Canvas = pdfCanvasBars.CreateBars(visibleObjectsInPrint.BarsOnPlaneIsDrawn
                ,visibleObjectsInPrint.BasIntersectingPlaneIsDrawn
                ,visibleObjectsInPrint.ElementNameIsShown);
        }

        private  void RebarAnchorage()
        {
            if (!visibleObjectsInPrint.RebarAnchorageIsDrawn)
            {
                return;
            }

         // The anchorages layer and its button are added only when anchorages exist, but the
         // anchorage drawer is called whenever the flag is set.
         if (buildingSelector.Bars().GetRebarAnchorage().Any())
         {
             var text =elementTypesLanguage.Anchorages;
             // The button is placed at the left lower corner of the object recorded under
             // "LeftSidePanel", and it carries that same reference itself.
             var objectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel");
             var vector2D= objectPosition.LeftLowerCorner();    
             Canvas.Layer.Name(text).HideInLayers().Build();
             Canvas.AddHideLayerButton().RelativeToCanvas(vector2D.GetX(), vector2D.GetY()).Width(30).Height(13)
                 .VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(pdfIcons.RebarIcon.GetNameReference()).Description(text).AddToLayer(text).Build();
         }

         pdfCanvasRebarAnchorage.CreateRebarAnchorages(visibleObjectsInPrint.ElementNameIsShown);
        }

      
        


        private void PointLoads()
        {
            // Skipped when the flag is off or the building has no point loads. The drawer is
            // cleared before each Create.
            if (!visibleObjectsInPrint.PointLoadIsDrawn 
                || !buildingSelector.Loads.Get.PointLoads().Any())
            {
                return;
            }
            pdfCanvasPointLoads.Clear().Create();
        }

        private void LineLoads()
        {
            if (!visibleObjectsInPrint.LineLoadIsDrawn)
            {
                return;
            }

            pdfCanvasLineLoads.Clear().Create();
        }

        private void GridLines()
        {
            if (!visibleObjectsInPrint.GridLinesIsDrawn)
            {
                return;
            }

            pdfCanvasGridLines.DrawGridLines();
        }

        private void Storeys()
        {
            if (!visibleObjectsInPrint.StoreysIsDrawn)
            {
                return;
            }
            var text =architectureLanguage.Storeys.UppercaseFirst();
         
            // The storeys layer is built whenever storeys are shown, but its hide button is added
            // only when DrawStoreysOnPlane returns true.
            Canvas.Layer.Name(text).HideInLayers().Build();

            if (pdfCanvasStoreyLabel.DrawStoreysOnPlane())
            {
                var objectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel");
                var vector2D= objectPosition.LeftLowerCorner();    
                Canvas.AddHideLayerButton().RelativeToCanvas(vector2D.GetX(), vector2D.GetY()).Width(30).Height(13)
                    .VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(pdfIcons.StoreyIcon.GetNameReference()).Description(text).AddToLayer(text).Build();
            }
          
        }

        private void DimensionLines()
        {
            if (!visibleObjectsInPrint.DimensionLinesIsDrawn)
            {
                return;
            }

            var text =printingLanguage.DimensionLines.UppercaseFirst();
           
            Canvas.Layer.Name(text).HideInLayers().Build();
            var objectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel");
            var vector2D= objectPosition.LeftLowerCorner();    
            // Uses the same placement as the other panel buttons, but the button is 20 wide
            // instead of 30.
            Canvas.AddHideLayerButton().RelativeToCanvas(vector2D.GetX(), vector2D.GetY()).Width(20).Height(13)
                .VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(pdfIcons.DimensionLineIcon.GetNameReference()).Description(text).AddToLayer(text).Build();
            pdfCanvasDimensionLines.Create();
         
          
           
        }

        private void DimensionResults()
        {
            // Requires both a chosen load combination (a non-empty Guid) and reactions enabled.
            if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid== Guid.Empty || !visibleObjectsInPrint.ReactionIsDrawn)
            {
                return;
            }
            pdfCanvasDimensionResults.SingleLoadCombination();
        }

        private void BarResults()
        {
            // Also skipped when no bar intersects the plane and no non-anchorage bar lies on it.
            // Otherwise both intersecting and on-plane bar results are drawn.
            if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid == Guid.Empty || 
                !visibleObjectsInPrint.ReactionIsDrawn ||
                (!buildingSelector.Bars().GetAllBarsIntersectingSetPlane().Any()
                &&
                 !buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any()))
            {
                return;
            }
            
            pdfCanvasIntersectingBarResults.SingleLoadCombination();
            pdfCanvasBarOnPlaneResults.CreateBarOnPlaneReactions();
        }

        private void ForceTagLayer()
        {
            // The force values layer is built when at least one of anchorage forces, reactions,
            // point loads or line loads is shown.
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn && !visibleObjectsInPrint.ReactionIsDrawn &&
                !visibleObjectsInPrint.PointLoadIsDrawn && !visibleObjectsInPrint.LineLoadIsDrawn)
            {
                return;
            }
            
            layerForceValuesCanvasBuilder.Build();
        }
    }
}

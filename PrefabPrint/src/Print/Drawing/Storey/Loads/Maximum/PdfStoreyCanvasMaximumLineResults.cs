/*
 * Draws the largest line-load values along shell edges on a storey plan, once for each load
 * combination type set to print. DrawMaximumForces first gathers the edge results whose global Y
 * axis is vertical. For each type it sets the layer builder, rebuilds the top and bottom maxima
 * from every combination of that type, and draws them. Drawing walks slab marks and fictitious
 * shells and runs Results with IsTop false, then true. AddValue puts each kept value on a
 * dimension line in a named layer and no-overlap group. The builder's IsTop and IsUp flags are
 * shared state that each step sets before the next reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
    public class PdfStoreyCanvasMaximumLineResults
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;
        protected ICanvasBuilderFacade Canvas;
        /// <summary>
        /// Maxima of edge loads whose global Y points down (Z near -1), grouped by element and
        /// replaced for each load combination type.
        /// </summary>
        private ShellMaximumForces elementMaximumForcesBottom;
        /// <summary>
        /// Same as the bottom collection, for edges whose global Y points up (Z near +1).
        /// </summary>
        private ShellMaximumForces elementMaximumForcesTop;
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new();
        /// <summary>
        /// Filled once per DrawMaximumForces call and reused for every load combination type.
        /// </summary>
        private IList<DimensionResult3D> results;
        private LoadCombinationType loadCombinationType;

        public PdfStoreyCanvasMaximumLineResults(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, EdgeConnectionResultSelector edgeConnectionResultSelector, FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
        }

        public void DrawMaximumForces()
        {
            // Keeps only results whose global Y axis has a Z component of magnitude 1 within 1e-5.
            // For example, Z = -0.999996 gives |0.999996 - 1| = 4e-6 and is kept, while Z = 0.9 is
            // dropped.
            results = edgeConnectionResultSelector.GetElementsLoads(buildingSelector.Shells().GetFEMMarks())
                .Where(x => Math.Abs(Math.Abs(x.GetGlobalY().Z) - 1) < Math.Pow(10, -5)).ToList();
            Canvas = pdfBuilder.ContinueCanvas();
            // These builder settings hold for every type in the loop; only the load combination
            // layer changes per type.
            floorLoadPlanMembershipLayerBuilder.AdditionalLayers = new List<string> { mechanicsLanguage.LineLoads };
            floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.Shell;
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationType.ToString();
                floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(new List<ElementType> { ElementType.Shell });
                // The field is set before collecting because GetMaximumForceLoadCombinationType
                // reads it instead of taking a parameter. Drawing must follow collecting so that
                // it reads this type's maxima.
                this.loadCombinationType = loadCombinationType;
                GetMaximumForceLoadCombinationType();
                DrawResults();
            }
        }

        private void GetMaximumForceLoadCombinationType()
        {
            // Fresh collections for each type keep the maxima of one type from appearing under
            // another.
            elementMaximumForcesBottom = new ShellMaximumForces();
            elementMaximumForcesTop = new ShellMaximumForces();
            foreach (var loadCombination in loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType))
            {
                foreach (var result in results)
                {
                    // Down-pointing Y (Z within 1e-5 of -1) goes to the bottom collection. The
                    // filter in DrawMaximumForces means each result matches exactly one of this
                    // check and the next.
                    if (Math.Abs(result.GetGlobalY().Z - (-1)) < Math.Pow(10, -5))
                    {
                        foreach (var lineLoad3D in result.GetForceY(loadCombination.Guid))
                        {
                            // Line loads that AnyLoad reports as empty are skipped, so they never
                            // create entries.
                            if (!lineLoad3D.AnyLoad())
                            {
                                continue;
                            }

                            elementMaximumForcesBottom.AddForce(lineLoad3D, result.GetLineIndex(), loadCombination.Guid);
                        }
                    }

                    if (Math.Abs(result.GetGlobalY().Z - 1) < Math.Pow(10, -5))
                    {
                        foreach (var lineLoad3D in result.GetForceY(loadCombination.Guid))
                        {
                            if (!lineLoad3D.AnyLoad())
                            {
                                continue;
                            }

                            elementMaximumForcesTop.AddForce(lineLoad3D, result.GetLineIndex(), loadCombination.Guid);
                        }
                    }
                }
            }
        }

        private void DrawResults()
        {
            DrawSlabMarkResults();
            FictiousShellResults();
        }

        private void DrawSlabMarkResults()
        {
            var slabMarks = buildingSelector.Shells().GetSlabMarks();
            foreach (var elementMark in slabMarks)
            {
                var bbox = elementMark.Mark.Geometry.GetBoundingBox2D();
                var point3D = elementMark.Element.Placement;
                var quaternion = elementMark.Element.Quaternion;
                // The corners of the mark's 2D bounding box are moved into global coordinates with
                // the element's rotation and placement. The edge line runs from the transformed
                // minimum corner to the transformed maximum corner.
                var lineSegment3D = LineSegment3D.NewLineSegment().Point1(bbox.MinimumPoint.TransformLocalToGlobal(quaternion, point3D))
                    .Point2(bbox.MaximumPoint.TransformLocalToGlobal(quaternion, point3D));
                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment3D.Point1).Point2(lineSegment3D.Point2);
                var shellCorner = elementMark.Element.GetShellCorner(elementMark.Mark.GetOffsetToShellCorner());
                var newDirection = new Point2D(elementMark.Element.Placement, shellCorner);
                // The line moves by the length to the corner, positive when that direction points
                // along the counter-clockwise perpendicular and negative otherwise.
                var perpendicular = lineSegment2D.GetDirectionPerpendicularCounterClockwise();
                // The dot product's sign picks the side. Direction (3, 4) with perpendicular (0,
                // 1) gives 4 > 0, so the shift is +5; perpendicular (0, -1) gives -4 and a shift
                // of -5.
                var isPartial = 0 < newDirection.X * perpendicular.X + newDirection.Y * perpendicular.Y ? newDirection.GetLength() : -newDirection.GetLength();
                // The offsets apply in order, corner distance first and then half the mark
                // thickness, before Scale(10); AddValue's minimum distance uses the same factor
                // 10.
                var newLineSegment2D = lineSegment2D.Offset(isPartial).Offset(elementMark.Mark.Thickness / 2).Scale(10);

                // IsTop both picks the collection in Results and feeds layer naming, so it is set
                // before each call; bottom and top share the same segment.
                floorLoadPlanMembershipLayerBuilder.IsTop = false;
                Results(elementMark.Element.Guid, newLineSegment2D, elementMark.Mark.Thickness);

                floorLoadPlanMembershipLayerBuilder.IsTop = true;
                Results(elementMark.Element.Guid, newLineSegment2D, elementMark.Mark.Thickness);
            }
        }

        private void FictiousShellResults()
        {
            var fictitiousShellMarks = buildingSelector.Shells().GetFictitiousShells();
            foreach (var elementMark in fictitiousShellMarks)
            {
                var bbox = elementMark.Mark.Geometry.GetBoundingBox2D();
                var point3D = elementMark.Element.Placement;
                var quaternion = elementMark.Element.Quaternion;
                var lineSegment3D = LineSegment3D.NewLineSegment().Point1(bbox.MinimumPoint.TransformLocalToGlobal(quaternion, point3D))
                    .Point2(bbox.MaximumPoint.TransformLocalToGlobal(quaternion, point3D));
                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment3D.Point1).Point2(lineSegment3D.Point2);
                lineSegment2D.Offset(1.5 / 20).Scale(10);
                floorLoadPlanMembershipLayerBuilder.IsTop = false;
                Results(elementMark.Element.Guid, lineSegment2D, 0.15);
                floorLoadPlanMembershipLayerBuilder.IsTop = true;
                Results(elementMark.Element.Guid, lineSegment2D, 0.15);
            }
        }

        private void Results(Guid elementGuid, LineSegment2D lineSegment, double elementThickness)
        {
            // Null means no non-empty load was collected for this element on this side, so nothing
            // is drawn.
            var shellMaximumForce = floorLoadPlanMembershipLayerBuilder.IsTop ? elementMaximumForcesTop.GetShellMaximumForce(elementGuid)
                : elementMaximumForcesBottom.GetShellMaximumForce(elementGuid);
            if (shellMaximumForce == null)
            {
                return;
            }

            var tension = shellMaximumForce.MaximumTension();
            var compression = shellMaximumForce.MaximumCompression();
            // IsUp is set opposite to IsTop for compression and equal to it for tension.
            // Compression is therefore flagged up on the bottom side, and tension on the top side.
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(compression, lineSegment, elementThickness);
            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(tension, lineSegment, elementThickness);
        }

        private void AddValue(GuidValue value, LineSegment2D lineSegment, double elementThickness)
        {
            // Values are rounded to whole numbers first, and anything at 1 or below is skipped:
            // 1.4 rounds to 1 and is dropped, while 1.6 rounds to 2 and is drawn.
            if (1 >= value.Value.Round(0))
            {
                return;
            }

            // The name is taken once so that the no-overlap group and the layer match. The tooltip
            // shows the name of the combination whose Guid the value carries. For thickness 0.2,
            // the minimum distance is 0.2 / 2 * 10 + 1 = 2.
            var layerMembershipName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();
            pdfBuilder.ContinueCanvas().AddStructure.DimensionLine().StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y).EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
                .Append(floorLoadPlanMembershipLayerBuilder.GetValueString(value.Value.Round(0))).Append(" kN/m").Action
                .ToolTip(unitOfWork.LoadCombinationRepository.Get(value.Guid).Name, Fonts.Regular).TextStyle.Color(floorLoadPlanMembershipLayerBuilder.GetColor()).Size(7).Return()
                .NoOverLapGroup.AddToNoOverlapGroup(layerMembershipName).SetMinimumDistance((elementThickness / 2 * 10) + 1).Build().AddToLayer(layerMembershipName).Build();
        }
    }
}

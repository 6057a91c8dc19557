/*
 * Prints the shell edge-connection reactions in the local Y direction on the storey floor plan,
 * for one load combination or for every calculated one. Loads are sorted into bottom and top sets
 * by whether their global Y axis points down or up. For each combination, the force lines and the
 * overall compression and tension extremes are stored in fields. Each line is then passed to a
 * PdfStoreyNormalReaction with layer names and a sign flip that depend on the layer builder's
 * IsTop flag. That flag is set just before each line is drawn.
 */
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Models;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.File;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Print.Drawing.Object.Load.Line;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.StoreyFloorPlan;
using PrefabPrint.Services.Reactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Storey.Loads
{
    public class PdfStoreyNormalReactions
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;

        /// <summary>
        /// Continued from the PDF builder at the start of each Create and shared by every drawn
        /// load.
        /// </summary>
        protected ICanvasBuilderFacade Canvas;

        /// <summary>
        /// Extremes across both the bottom and top lists of the current combination, recomputed for
        /// each combination.
        /// </summary>
        private double maximumCompression;
        private double maximumTension;
        private List<ILineLoad3D> bottomLoadCombinationResults;
        private List<ILineLoad3D> topLoadCombinationResults;
        private StoreyFloorPlanEnum resultDisplay;

        public PdfStoreyNormalReactions(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, PdfLineLoadToolTip pdfLineLoadToolTip, EdgeConnectionResultSelector edgeConnectionResultSelector, FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
            // Adds the line-loads layer to the builder's extra layers.
            this.floorLoadPlanMembershipLayerBuilder.AdditionalLayers = new List<string> { mechanicsLanguage.LineLoads };
        }

        public void Create(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;
            Canvas = pdfBuilder.ContinueCanvas();

            // Edge loads of 0.01 or shorter are dropped.
            var results = edgeConnectionResultSelector.GetElementsLoads(buildingSelector.Shells().GetFEMMarks()).Where(x => 0.01 < x.GetLength()).ToList();

            // Bottom means the global Y axis points straight down (Z within 1e-5 of -1) and top
            // means it points straight up. Loads tilted in any other way fall into neither list.
            var bottomResults = results.Where(x => Math.Abs(x.GetGlobalY().Z + 1) < Math.Pow(10, -5)).ToList();
            var topResult = results.Where(x => Math.Abs(x.GetGlobalY().Z - 1) < Math.Pow(10, -5)).ToList();

            List<Guid> loadCombinations;

            // Only the currently selected combination is drawn unless every combination goes on
            // the page.
            if (storeyFloorPlanEnum != StoreyFloorPlanEnum.AllLoadCombinationOnPage)
            {
                loadCombinations = new List<Guid> { buildingSelector.Loads.Get.LoadCombination().Guid };
            }
            else
            {
                loadCombinations = loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).ToList();
            }

            floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.Shell;

            foreach (var loadCombinationGuid in loadCombinations)
            {
                bottomLoadCombinationResults =
                    bottomResults.SelectMany(x => x.GetForceY(loadCombinationGuid)).Where(x => 0.01 < x.GetLength()).ToList();

                topLoadCombinationResults =
                    topResult.SelectMany(x => x.GetForceY(loadCombinationGuid)).Where(x => 0.01 < x.GetLength()).ToList();

                if (!bottomLoadCombinationResults.Any() && !topLoadCombinationResults.Any())
                {
                    continue;
                }

                // A separate layer for each combination is set only when combinations are not
                // printed one per page.
                if (resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
                {
                    floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationGuid.ToString();
                }

                floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(new List<ElementType> { ElementType.Shell });

                // Must run after both lists are filled, because both methods read them.
                maximumCompression = MaximumCompression();
                maximumTension = MaximumTension();

                foreach (var bottom in bottomLoadCombinationResults)

                {
                    // IsTop is set before each draw because Create(lineLoad) reads it to pick
                    // layers and flip signs.
                    floorLoadPlanMembershipLayerBuilder.IsTop = false;
                    Create(bottom);
                }

                foreach (var top in topLoadCombinationResults)

                {
                    floorLoadPlanMembershipLayerBuilder.IsTop = true;
                    Create(top);
                }
            }
        }

        private void Create(ILineLoad3D lineLoad)
        {
            // Real slabs are looked up first, and fictitious shells are the fallback when no slab
            // matches.
            var elementDefinition = buildingSelector.Shells().GetSlabMarks().FirstOrDefault(x => x.Element.Guid == lineLoad.AssignedToElementGuid);

            // Toggling IsUp gives two layer names: compression is read with IsUp opposite to IsTop
            // and tension with IsUp equal to it.
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;

            var compressionLayerName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();
            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            var tensionLayerName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();


            var max = maximumCompression;
            var min = maximumTension;

            // Bottom loads have their values negated in place, and their layer names and extremes
            // are swapped. This makes sign, colour and layer agree with top loads.
            if (!floorLoadPlanMembershipLayerBuilder.IsTop)
            {
                lineLoad.EndValue *= -1;
                lineLoad.StartValue *= -1;

                var temp = tensionLayerName;
                tensionLayerName = compressionLayerName;
                compressionLayerName = temp;

                var temp2 = min;
                min = max;
                max = temp2;
            }

            if (elementDefinition is not null)
            {
                var boundingBox2D = elementDefinition.Mark.Geometry.GetBoundingBox2D();
                var globalCenter = elementDefinition.Element.Placement;
                var globalQuaternion = elementDefinition.Element.Quaternion;

                // The element's bounding-box diagonal, from minimum to maximum point, is moved
                // into global coordinates and dropped to 2D. It is the reference segment the load
                // is clipped against.
                var lineSegment3D = LineSegment3D.NewLineSegment().Point1(boundingBox2D.MinimumPoint.TransformLocalToGlobal(globalQuaternion, globalCenter)).Point2(boundingBox2D.MaximumPoint.TransformLocalToGlobal(globalQuaternion, globalCenter));

                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment3D.Point1).Point2(lineSegment3D.Point2);

                var shellCorner = elementDefinition.Element.GetShellCorner(elementDefinition.Mark.GetOffsetToShellCorner());

                // The offset is the distance from placement to the shell corner. It is positive
                // only when that vector points along the counter-clockwise perpendicular of the
                // diagonal, and negative otherwise.
                var vector2D = new Point2D(elementDefinition.Element.Placement, shellCorner);

                var perpendicular = lineSegment2D.GetDirectionPerpendicularCounterClockwise();

                // The dot product with the counter-clockwise perpendicular sets the sign. For
                // example, a placement-to-corner vector of (0, 2) against a perpendicular of (0,
                // 1) gives +2.
                var value = 0 < vector2D.X * perpendicular.X + vector2D.Y * perpendicular.Y ? vector2D.GetLength() : -vector2D.GetLength();

                var pdfLoad = new PdfStoreyNormalReaction(pdfLineLoadToolTip, Canvas, lineLoad, elementDefinition.Mark.Thickness, lineSegment2D, value, tensionLayerName, compressionLayerName, max, min);

                pdfLoad.Create(unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle());
            }
            else
            {
                var fictitiousElementDefinition =
                    buildingSelector.Shells().GetFictitiousShells().First(x => x.Element.Guid == lineLoad.AssignedToElementGuid);

                var boundingBox2D = fictitiousElementDefinition.Mark.Geometry.GetBoundingBox2D();
                var globalCenter = fictitiousElementDefinition.Element.Placement;
                var globalQuaternion = fictitiousElementDefinition.Element.Quaternion;

                var lineSegment3D = LineSegment3D.NewLineSegment().Point1(boundingBox2D.MinimumPoint.TransformLocalToGlobal(globalQuaternion, globalCenter))
                    .Point2(boundingBox2D.MaximumPoint.TransformLocalToGlobal(globalQuaternion, globalCenter));

                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment3D.Point1).Point2(lineSegment3D.Point2);

                // Fictitious shells use a fixed thickness of 0.15. The offset of -0.075 is minus
                // half of it, so it adds to zero with the half-thickness shift applied in
                // PdfStoreyNormalReaction.
                var pdfLoad = new PdfStoreyNormalReaction(pdfLineLoadToolTip, Canvas, lineLoad, 0.15, lineSegment2D, -0.075, tensionLayerName, compressionLayerName, max, min);

                pdfLoad.Create(unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle());
            }
        }

        /// <summary>
        /// The largest value at either end across both lists, starting from 0. For example, ends
        /// (3, -5) and (1, 2) give 3, and no positive value gives 0.
        /// </summary>
        private double MaximumTension()
        {
            var value = 0d;

            foreach (var load in bottomLoadCombinationResults)
            {
                value = Math.Max(load.StartValue, value);
                value = Math.Max(load.EndValue, value);
            }

            foreach (var load in topLoadCombinationResults)
            {
                value = Math.Max(load.StartValue, value);
                value = Math.Max(load.EndValue, value);
            }

            return value;
        }

        /// <summary>
        /// The most negative end value across both lists, starting from 0. With the same example
        /// ends it gives -5.
        /// </summary>
        private double MaximumCompression()
        {
            var value = 0d;

            foreach (var load in bottomLoadCombinationResults)
            {
                value = Math.Min(load.StartValue, value);
                value = Math.Min(load.EndValue, value);
            }

            foreach (var load in topLoadCombinationResults)
            {
                value = Math.Min(load.StartValue, value);
                value = Math.Min(load.EndValue, value);
            }

            return value;
        }
    }
}

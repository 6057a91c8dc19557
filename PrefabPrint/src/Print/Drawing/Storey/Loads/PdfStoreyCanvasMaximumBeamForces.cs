/*
 * Draws leader labels on a storey floor-plan PDF canvas showing, at each result node of every
 * horizontal bar, the largest compression and tension in global Z. Both public methods first
 * collect the horizontal bars and their regular and cover point loads into shared fields. They
 * then loop over groups: either one group per load combination type, or one per combination. For
 * each group, DefineLayerNames must run before AddLayerMemberships and
 * GetRebarResultsInLoadCombinationType, since both read the layer names it sets. Section forces
 * are rotated to global axes and adjusted for interior point loads, then reduced to per-node
 * maxima and drawn by AddForceConnectionPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using DataStructureDimension.Enums;
using Domain.Language;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using FluentPDF.File;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.Enum;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;
using PrefabPrint.Print.StoreyFloorPlan;

namespace PrefabPrint.Print.Drawing.Storey.Loads
{
    public class PdfStoreyCanvasMaximumBeamForces
    {
        private readonly IPdfBuilder                 pdfBuilder;
        private readonly ILoadCombinationService     loadCombinationService;
        private readonly IBuildingSelector            buildingSelector;
        private readonly IUnitOfWork                 unitOfWork;
        private readonly IJoinLoads                  joinLoads;
        private readonly ElementTypesLanguage         elementTypesLanguage = new ElementTypesLanguage();
        /// <summary>
        /// Set by DefineLayerNames and read by AddLayerMemberships and AddForceConnectionPoint, so
        /// each group's names must be defined before its memberships and leaders are made.
        /// </summary>
        private string                               compressionLayerName;
        private string                               tensionLayerName;
        /// <summary>
        /// Holds regular and cover point loads on the horizontal bars for all combinations; they
        /// are filtered per combination when results are read.
        /// </summary>
        private List<IPointLoad>                     pointLoadsOnBars;
        private List<IElementDefinition<IBarLocationMark>> horizontalBars;
        /// <summary>
        /// Only assigned in CreateBeamForcesAllLoadCombinations; CreateBeamForces leaves the
        /// earlier value, or the enum default on a fresh instance, in place.
        /// </summary>
        private StoreyFloorPlanEnum                    resultDisplay;

        public PdfStoreyCanvasMaximumBeamForces(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork, IJoinLoads joinLoads)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.joinLoads = joinLoads;
        }

        public void CreateBeamForces()
        {
            // The bar list and its point loads are fetched once and reused for every group in the
            // loop below.
            horizontalBars = HorizontalBars().ToList();
            pointLoadsOnBars = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)).ToList();
            pointLoadsOnBars.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)));

            // Each type forms one group: its layers are keyed by the type's name and its maxima
            // are taken across all combinations of that type.
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                DefineLayerNames(loadCombinationType.ToString());

                AddLayerMemberships(loadCombinationType.ToString());

                var loadCombinationGuids = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType).Select(x => x.Guid).ToList();
                GetRebarResultsInLoadCombinationType(loadCombinationGuids);
            }
        }

        public void CreateBeamForcesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;
            horizontalBars = HorizontalBars().ToList();
            pointLoadsOnBars = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)).ToList();
            pointLoadsOnBars.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)));

            // AllLoadCombinationOnPage draws every calculated combination; any other value draws
            // only the combination currently selected in the building selector. Each combination
            // becomes its own group, keyed by its Guid string.
            var loadCombinations = storeyFloorPlanEnum == StoreyFloorPlanEnum.AllLoadCombinationOnPage
                ? loadCombinationService.GetAllCalculatedToPrint()
                : new List<ILoadCombination>{ buildingSelector.Loads.Get.LoadCombination()};
            foreach (var loadCombination in loadCombinations)
            {
                DefineLayerNames(loadCombination.Guid.ToString());

                AddLayerMemberships(loadCombination.Guid.ToString());

                GetRebarResultsInLoadCombinationType(new List<Guid> { loadCombination.Guid });
            }
        }

        private IEnumerable<IElementDefinition<IBarLocationMark>> HorizontalBars()
        {
            // A bar counts as horizontal when its left vector has almost no vertical part: a Z of
            // 0.00005 passes, 0.001 does not.
            return buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages()
                .Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4));
        }

        private void GetRebarResultsInLoadCombinationType(IReadOnlyCollection<Guid> loadCombinationGuids)
        {
            foreach (var horizontalBar in horizontalBars)
            {
                // Holds one entry per result node, indexed from 0. Sections below fill entries by
                // position, so their count and order must match the nodes, or the indexer throws
                // KeyNotFoundException.
                var barMaximumForces = new Dictionary<int, BarMaximumForce>();

                var placement = horizontalBar.Element.Placement;
                // The bar's end point in global coordinates, used together with placement to
                // recognise the two end sections.
                var endPlacement = horizontalBar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(horizontalBar.Element.Quaternion, placement);
                var widthVector = horizontalBar.Element.Quaternion.GetLeftVector();

                for (var i = 0; i < unitOfWork.BarResultRepository.GetNodeCount(horizontalBar.Element.Guid); i++)
                {
                    barMaximumForces.Add(i, new BarMaximumForce{ ElementGuid = horizontalBar.Element.Guid });
                }

                foreach (var loadCombinationGuid in loadCombinationGuids)
                {
                    var pointLoadsOnBar = joinLoads.PointLoads(pointLoadsOnBars, loadCombinationGuid).ToList();
                    var localGlobalSections = unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, horizontalBar.Element.Guid);
                    var i = 0;
                    foreach (var localGlobalSection in localGlobalSections)
                    {
                        // A section placement is a distance along the left vector from the bar
                        // start: start (1,2,0), vector (1,0,0) and 0.5 give (1.5,2,0). Working on
                        // copies keeps placement and widthVector intact for later sections.
                        var globalSection =  placement.DeepCopy()
                            .Add(widthVector.DeepCopy().Scale(localGlobalSection.Placement));
                        // Rotating by the element quaternion turns the local section force into
                        // global axes before its Z is read.
                        localGlobalSection.Rotate(horizontalBar.Element.Quaternion);
                        // Point loads at the bar's two ends stay in the result; only interior
                        // sections whose position matches a point load are adjusted.
                        if (!globalSection.Equals(placement) && !globalSection.Equals(endPlacement))
                        {
                            RemovePointLoadsFromLineResult(localGlobalSection, globalSection, pointLoadsOnBar);
                        }
                        // The node entry collects this Z force with its combination Guid; its
                        // AbsoluteCompression and AbsoluteTension, each with a Guid, are read when
                        // drawing.
                        barMaximumForces[i].AddForce(localGlobalSection.Force.GetVector3D().Z, loadCombinationGuid);
                        i++;
                    }
                }

                var j = 0;
                foreach (var nodePlacement in unitOfWork.BarResultRepository.GetNodePlacements(horizontalBar.Element.Guid))
                {
                    // This gives the same position as the sections, then the whole point is
                    // multiplied by 10 for the canvas, so (1.5,2,0) becomes (15,20,0).
                    var scaledNodePlacement = placement.DeepCopy()
                        .Add(widthVector.DeepCopy().Scale(nodePlacement)).Scale(10);
                    AddForceConnectionPoint(scaledNodePlacement, barMaximumForces[j]);

                    j++;
                }
            }
        }

        private void DefineLayerNames(string loadCombinationName)
        {
            // For example, a name "Abc" gives "BAbcC" and "BAbcT".
            compressionLayerName = "B" + loadCombinationName + "C";
            tensionLayerName = "B" + loadCombinationName + "T";
        }

        private void AddForceConnectionPoint(Point3D placement, BarMaximumForce result)
        {
            // The text sits 4 units from the arrow along the direction (0.3, 1), an offset of
            // roughly (1.15, 3.83).
            var textLandingPosition = ((Point2D)placement.DeepCopy())
                .Add(new Point2D(0.3, 1).ConvertToUnitVector().Scale(4));

            // Values at or below one unit of the last printed decimal are skipped; with 2 decimals
            // the threshold is 0.01.
            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < result.AbsoluteCompression.Value)
            {
                // The tooltip shows the name of the load combination that produced this maximum.
                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(placement.X, placement.Y)
                    .TextLandingPosition(textLandingPosition.X, textLandingPosition.Y)
                    .Append("þ ")
                    .Append(result.AbsoluteCompression.Value)
                    .Action.ToolTip(unitOfWork.LoadCombinationRepository.Get(result.AbsoluteCompression.Guid).Name, Fonts.Regular)
                    .AddToLayer(compressionLayerName).FontSize(7).Color(Color.Blue)
                    .Build();
            }

            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < result.AbsoluteTension.Value)
            {
                // Tension is drawn like compression, at the same arrow and text position, but in
                // magenta on the tension layer.
                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(placement.X, placement.Y)
                    .TextLandingPosition(textLandingPosition.X, textLandingPosition.Y)
                    .Append("ā ")
                    .Append(result.AbsoluteTension.Value)
                    .Action.ToolTip(unitOfWork.LoadCombinationRepository.Get(result.AbsoluteTension.Guid).Name, Fonts.Regular)
                    .AddToLayer(tensionLayerName).FontSize(7).Color(Color.Magenta)
                    .Build();
            }
        }

        private void AddLayerMemberships(string loadCombinationName)
        {
            // With AllOn, as in PDF optional content memberships, the label shows only when the
            // Compression layer, the group's layer and the beams layer are all on.
            var compressionLayer = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(compressionLayerName)
                .AllOn()
                .AddLayer("Compression")
                .AddLayer(loadCombinationName)
                .AddLayer(elementTypesLanguage.Beams);
            var tensionLayer = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(tensionLayerName)
                .AllOn()
                .AddLayer("Tension")
                .AddLayer(loadCombinationName)
                .AddLayer(elementTypesLanguage.Beams);

            // For page layouts other than OneLoadCombinationOnPage, the group's layer is appended
            // once more to both memberships.
            if (resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
            {
                compressionLayer.AddLayer(loadCombinationName);
                tensionLayer.AddLayer(loadCombinationName);
            }

            compressionLayer.Build();
            tensionLayer.Build();
        }

        /// <summary>
        /// Adds the resultant of each force-type point load placed at nodeLocation to the section
        /// force; other load types fall through the switch and leave it unchanged.
        /// </summary>
        private static void RemovePointLoadsFromLineResult(ILineResult lineResult, Point3D nodeLocation, IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            foreach (var pointLoad in pointLoadsOnBar)
            {
                if (!nodeLocation.Equals(pointLoad.Placement)) continue;
                var vector = pointLoad.GetResultantVector();
                switch (pointLoad.LoadType)
                {
                    case Domain.DataTransferObject.Enums.LoadType.Force:
                        lineResult.Force.X += vector.X;
                        lineResult.Force.Y += vector.Y;
                        lineResult.Force.Z += vector.Z;
                        break;
                }
            }
        }
    }
}

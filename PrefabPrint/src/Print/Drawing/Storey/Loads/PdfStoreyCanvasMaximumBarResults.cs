/*
 * Draws vertical bar force labels onto a storey floor-plan PDF canvas, once for each load
 * combination type or each selected combination. Both public entry points set the load-combination
 * layer on the shared membership layer builder and register the layer columns, then hand a list of
 * combination Guids to GetRebarResultsInLoadCombinationType. That method walks every bar on the
 * plane, turns its line reactions into global points, merges them into unique nodes and builds a
 * BarMaximumForce for each node. It then emits multileader annotations through the
 * AddForceConnectionPoint/AddValue pairs. The `bar` field and the builder's ElementType, IsTop and
 * IsUp flags are shared state, and they must be set before each AddValue call reads them for layer
 * names, colours and value strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.File;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.StoreyFloorPlan;
using PrefabPrint.Services.Reactions;
using System.Text;
using Domain.Services.Element;
using DataStructureDimension.Enums;
using FluentPDF.Common;
using Domain.Models.Dimension.Mark.Bars;
using Common.Language.Mechanics;

namespace PrefabPrint.Print.Drawing.Storey.Loads
{
    public class PdfStoreyCanvasMaximumBarResults
    {
        /// <summary>
        /// Supplies the localised "load combination" wording used in every tooltip.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage(); 

        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;
        private readonly GetBarReactions getBarReactions;
        /// <summary>
        /// The bar currently being processed; set at the start of each loop pass and read by
        /// AllBarReactions and both AddValue overloads.
        /// </summary>
        private IElementDefinition<IBarLocationMark> bar;
        /// <summary>
        /// Written only by CreateBeamForcesAllLoadCombinations; CreateBeamForces leaves whatever
        /// value an earlier call stored.
        /// </summary>
        private StoreyFloorPlanEnum resultDisplay;
      
        public PdfStoreyCanvasMaximumBarResults(IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder,
            GetBarReactions getBarReactions)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
            this.getBarReactions = getBarReactions;
        }

        /// <summary>
        /// Groups combinations by type, so each type gets one layer and every bar's node values
        /// combine all combinations of that type.
        /// </summary>
        public void CreateBeamForces()
        {
            foreach (LoadCombinationType loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationType.ToString();
                AddLayerColumnMemberships(loadCombinationType.ToString());

                List<Guid> loadCombinationGuids = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType)
                    .Select(x => x.Guid).ToList();

                GetRebarResultsInLoadCombinationType(loadCombinationGuids);
            }
        }

        /// <summary>
        /// AllLoadCombinationOnPage draws every calculated combination; any other value draws only
        /// the combination currently selected through the building selector.
        /// </summary>
        public void CreateBeamForcesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;
            IEnumerable<ILoadCombination> loadCombinations;

            if (storeyFloorPlanEnum == StoreyFloorPlanEnum.AllLoadCombinationOnPage)
            {
                loadCombinations = loadCombinationService.GetAllCalculatedToPrint();
            }
            else
            {
                loadCombinations = new List<ILoadCombination> {buildingSelector.Loads.Get.LoadCombination()};
            }

            foreach (ILoadCombination loadCombination in loadCombinations)
            {
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = resultDisplay == StoreyFloorPlanEnum.OneLoadCombinationOnPage ? null : loadCombination.Guid.ToString();
                AddLayerColumnMemberships(loadCombination.Guid.ToString());

                GetRebarResultsInLoadCombinationType(new List<Guid> {loadCombination.Guid});
            }
        }

        /// <summary>
        /// Keeps bars whose direction vector has an absolute Z below 1e-4, that is, bars lying flat
        /// in the horizontal plane.
        /// </summary>
        private IEnumerable<IElementDefinition<IBarLocationMark>> HorizontalBars()
        {
            /* https://stackoverflow.com/questions/21622956/how-to-convert-direction-vector-to-euler-angles */

            return buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages()
                .Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4));
        }

        /// <summary>
        /// For each bar, force values are collected at each distinct node over all given
        /// combinations. Connection bars label every node on its own. For top-down bars, the lowest
        /// node is labelled separately when it sits at the bar's placement or end point, and the
        /// rest are stacked into one label.
        /// </summary>
        private void GetRebarResultsInLoadCombinationType(IReadOnlyCollection<Guid> loadCombinationGuids)
        {
            foreach (IElementDefinition<IBarLocationMark> barCheck in buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages())
            {
                // Stored in the field because AllBarReactions and the AddValue overloads read it
                // instead of taking it as a parameter.
                bar = barCheck;
                // Counts as top-down when the direction's absolute Z is within 1e-3 of 1, e.g. Z =
                // -0.9995 gives |0.9995 - 1| = 0.0005 < 0.001, so the bar is vertical.
                var isTopDown = Math.Abs(Math.Abs(bar.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -3);
                floorLoadPlanMembershipLayerBuilder.ElementType = isTopDown ? ElementType.TopDownBar : ElementType.ConnectionBar;
                var placement = bar.Element.Placement;
                // The edge end point is given in the bar's local 2D frame and is mapped to global
                // coordinates so it can be compared with node locations.
                var endPoint = bar.TransformLocalToGlobal(bar.Mark.Edge.GetEndPoint2D());

                List<IBarShellResult> barReactions = AllBarReactions(loadCombinationGuids);
                // Ascending Z puts the lowest node first, which the FirstOrDefault check below
                // relies on.
                IEnumerable<Point3D> uniquePoints = UniqueNodes(barReactions);
                var linePointResults = new List<BarMaximumForce>();

                foreach (Point3D uniquePoint in uniquePoints.OrderBy(x => x.Z))
                {
                    // Matching here uses Point3D.Equals, not the tolerance comparer used by
                    // UniqueNodes.
                    List<IBarShellResult> points = barReactions.Where(x => x.Point.Equals(uniquePoint)).ToList();
                    var barPointResult = new BarMaximumForce {ElementGuid = bar.Element.Guid, Location = uniquePoint};

                    foreach (Guid loadCombinationGuid in loadCombinationGuids)
                    {
                        foreach (IBarShellResult barResult in points.Where(x => x.LoadCombinationGuid == loadCombinationGuid))
                        {
                            // The negated vertical component is what BarMaximumForce accumulates
                            // per combination; its AbsoluteTension and AbsoluteCompression are
                            // read later in AddValue.
                            var z = -barResult.Force.Z;
                            barPointResult.AddForce(z, barResult.LoadCombinationGuid);
                        }
                    }

                    // Connection bars are drawn node by node with the builder's current IsTop
                    // value, and they never reach the top-down handling below.
                    if (!isTopDown)
                    {
                        AddForceConnectionPoint(barPointResult);
                        continue;
                    }

                    linePointResults.Add(barPointResult);
                }

                var maximum = linePointResults.FirstOrDefault();

                if (maximum != null)
                {
                    // The lowest node gets its own bottom label only when it coincides with the
                    // bar's placement or its transformed end point.
                    if (maximum.Location.Equals(placement) || maximum.Location.Equals(endPoint))
                    {
                        floorLoadPlanMembershipLayerBuilder.IsTop = false;
                        AddForceConnectionPoint(maximum);
                    }

                    // Must be set after the bottom label, because AddValue(list) derives IsUp from
                    // IsTop.
                    floorLoadPlanMembershipLayerBuilder.IsTop = true;

                    // Skip(1) always drops the lowest node, whether or not it was drawn.
                    // Descending Z makes the highest remaining node the arrow anchor in
                    // AddValue(list).
                    AddForceConnectionPoint(linePointResults.Skip(1).OrderBy(x => -x.Location.Z).ToList());
                }                
            }
        }
        /// <summary>
        /// Draws compression and tension for one node. Tension is always drawn with IsUp true and
        /// compression with IsUp false; IsTop only changes which one is drawn first.
        /// </summary>
        private void AddForceConnectionPoint(BarMaximumForce result)
        {
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(result);
            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(result);
        }

        /// <summary>
        /// IsUp picks which stored value is shown: true shows AbsoluteTension, false shows
        /// AbsoluteCompression.
        /// </summary>
        private void AddValue(BarMaximumForce result)
        {
            GuidValue tensionResult = floorLoadPlanMembershipLayerBuilder.IsUp ? result.AbsoluteTension : result.AbsoluteCompression;

            // Values that round to 0 or below are not drawn; e.g. 0.4 rounds to 0 and is skipped,
            // while 0.6 rounds to 1 and is drawn.
            if (!(0 < tensionResult.Value.Round(0)))
            {
                return;
            }

            // Model coordinates are multiplied by 10 for the canvas, e.g. node (2, 3) becomes (20,
            // 30).
            Point3D pointLocation = result.Location.DeepCopy().Scale(10);
            var textVector = (Point2D) pointLocation.DeepCopy();
            // Unit vector of (0.3, 1) is about (0.287, 0.958); scaled by 4 it gives a text offset
            // of about (1.15, 3.83), so (20, 30) lands at about (21.15, 33.83).
            textVector = textVector.Add(new Point2D(0.3, 1).ConvertToUnitVector().Scale(4));
            var layerMembershipName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();
            // Names the combination that produced this extreme value, looked up by the Guid stored
            // with it.
            var toolTip = new StringBuilder().AppendLine(bar.Element.Name)
                .Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).Append(" ").Append(unitOfWork.LoadCombinationRepository.Get(tensionResult.Guid).Name);

            // The no-overlap group is keyed by the layer name, so only labels on the same layer
            // are kept at least 3 apart with a margin of 2.
            pdfBuilder
                .ContinueCanvas().AddMultiLeader().ArrowHeadLocation(pointLocation.X, pointLocation.Y)
                .TextLandingPosition(textVector.X, textVector.Y)
                .Append(floorLoadPlanMembershipLayerBuilder.GetValueString(tensionResult.Value.Round(0)))
                .Action.ToolTip(toolTip, Fonts.Regular)
                .AddToLayer(layerMembershipName)
                .NoOverLapGroup.AddToNoOverlapGroup(layerMembershipName)
                .SetMinimumDistance(3)
                .SetMargin(2).Build()
                .FontSize(7)
                .Color(floorLoadPlanMembershipLayerBuilder.GetColor())
                .Build();
        }

        /// <summary>
        /// An empty list draws nothing; otherwise compression is drawn first, then tension.
        /// </summary>
        private void AddForceConnectionPoint(IList<BarMaximumForce> results)
        {
            if (!results.Any())
            {
                return;
            }

            AddValue(results, false);
            AddValue(results, true);
        }

        /// <summary>
        /// Builds one stacked label anchored at the first result, with one text line and one
        /// tooltip line per result.
        /// </summary>
        private void AddValue(IList<BarMaximumForce> results, bool isTension)
        {
            List<GuidValue> guidValues = isTension ? results.Select(x => x.AbsoluteTension).ToList() : results.Select(x => x.AbsoluteCompression).ToList();

            // Skips the label only when no value rounds above 0. Once one does, every value in the
            // list gets a line, including any that round to 0 or below.
            if (!guidValues.Where(x => 0 < x.Value.Round(0)).ToList().Any())
            {
                return;
            }

            // With IsTop true, as set by the caller, tension is drawn as up and compression as
            // down.
            if (isTension)
            {
                floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            }
            else
            {
                floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            }

            // The anchor is the first result, which is the highest node after the caller's
            // descending sort.
            Point3D pointLocation = results.First().Location.DeepCopy().Scale(10);
            var textVector = (Point2D) pointLocation.DeepCopy();
            textVector = textVector.Add(new Point2D(0.3, 1).ConvertToUnitVector().Scale(4));
            var toolTip = new StringBuilder().AppendLine(bar.Element.Name);
            var value = new StringBuilder();

            // Tooltip lines read "value - Load combination: name", one for each node's governing
            // combination.
            foreach (GuidValue tensionResult in guidValues)
            {
                var barForce = tensionResult.Value.Round(0);
                value.AppendLine(floorLoadPlanMembershipLayerBuilder.GetValueString(barForce));
                toolTip
                    .Append(barForce).Append(" - ").Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).Append(": ")
                    .AppendLine(unitOfWork.LoadCombinationRepository.Get(tensionResult.Guid).Name);
            }

            // Unlike the single-value overload, this label is not placed in a no-overlap group.
            pdfBuilder
                .ContinueCanvas().AddMultiLeader().ArrowHeadLocation(pointLocation.X, pointLocation.Y)
                .TextLandingPosition(textVector.X, textVector.Y)
                .Append(value.ToString().TrimEnd())
                .Action.ToolTip(toolTip.ToString().TrimEnd(), Fonts.Regular)
                .AddToLayer(floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName())
                .FontSize(7)
                .Color(floorLoadPlanMembershipLayerBuilder.GetColor())
                .Build();
        }

        /// <summary>
        /// Registers both top-down and connection bar columns under the given layer name. This also
        /// overwrites LoadCombinationLayer with that name.
        /// </summary>
        private void AddLayerColumnMemberships(string loadCombinationName)
        {
            var elementTypes = new List<ElementType>
            {
                ElementType.TopDownBar,
                ElementType.ConnectionBar
            };

            floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationName;
            floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(elementTypes);
        }
        /// <summary>
        /// Converts each nonzero line reaction of the current bar into a global point result tagged
        /// with its combination Guid.
        /// </summary>
        private List<IBarShellResult> AllBarReactions(IEnumerable<Guid> loadCombinationGuids)
        {
            var barReactions = new List<IBarShellResult>();
            // The bar's direction; each reaction's Placement is treated as a scalar distance along
            // it.
            Point3D barDirectionVector = bar.Element.Quaternion.GetLeftVector();

            foreach (Guid loadCombinationGuid in loadCombinationGuids)
            {
                var loadCombinationBarReactions = getBarReactions.GetAllReactions(bar, loadCombinationGuid);

                // IsZero(2) filters out reactions judged zero by the line-result check with
                // argument 2.
                foreach (ILineResult barReaction in loadCombinationBarReactions.Where(x => !x.IsZero(2)).ToList())
                {
                    // Global point is placement plus direction times distance, computed on copies;
                    // e.g. placement (0, 0, 0), direction (0, 0, 1) and distance 2.5 give (0, 0,
                    // 2.5).
                    var barShellResult = new BarShellResult
                    {
                        BarGuids =  new List<Guid>{bar.Element.Guid},
                        Force = barReaction.Force,
                        Moment = barReaction.Moment,
                        LoadCombinationGuid = loadCombinationGuid,
                        Point = bar.Element.Placement.DeepCopy().Add(barDirectionVector.DeepCopy().Scale(barReaction.Placement))
                    };

                    barReactions.Add(barShellResult);
                }
            }

            return barReactions;
        }

        /// <summary>
        /// Collapses points that Point3DComparer(4) treats as equal, keeping the first one seen, so
        /// nodes shared by several combinations are labelled once.
        /// </summary>
        private static IEnumerable<Point3D> UniqueNodes(List<IBarShellResult> barReactions)
        {
            var uniquePoints = new HashSet<Point3D>(new Point3DComparer(4));

            foreach (IBarShellResult barReaction in barReactions)
            {
                uniquePoints.Add(barReaction.Point);
            }

            return uniquePoints.ToList();
        }
    }
}

using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.StoreyFloorPlan;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.UnitOfWork.Repository.Loads;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;

namespace PrefabPrint.Print.Drawing.Storey.Loads
{
    /*
    ##########################################################################################################################
        HEADER
    ##########################################################################################################################

    Class Name: PdfStoreyCanvasMaximumColumnForces
    Description: This class uses the PDF builder to prepare drawings of the maximum axial forces in columns. 

    Class content: 
    -	Methods which define the layer name to which the section plan force are assigned (DefineLayerNames)
    -	Methods which save elements to layers (AddLayerMemberships)
    -	Methods which draw a connection point between elements (AddForceConnectionPoint)
    -	Methods which adds forces to the drawing on the plan (CreateColumnForcesMaximumLoadCombinationType, CreateColumnForcesAllLoadCombinations)
    -	Methods to get elements and calculate their dimensions (GetBarCenterLocation, GetNormalForces, RemovePointLoadsFromLineResult, VerticalBars)

    ##########################################################################################################################
    */


    /// <summary>
    /// Defines the drawing of the maximum axial forces in columns. 
    /// </summary>
    public class PdfStoreyCanvasMaximumColumnForces
    {
        /// <summary>
        /// Describes the localization of types of elements used at the specific language.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        /// <summary>
        /// Describes a pdf builder. 
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Describes a service for getting information about load combination.
        /// </summary>
        private readonly ILoadCombinationService loadCombinationService;

        /// <summary>
        /// Describes a building that is selected by the building selector. 
        /// </summary>
        private readonly IBuildingSelector buildingSelector;

        /// <summary>
        /// Describes a collection of repositories. 
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Describes a service for getting all load or cover point loads.
        /// </summary>
        private readonly IJoinLoads joinLoads;

        /// <summary>
        /// Describes a collection of bar results. 
        /// </summary>
        private List<IFEMResult> allVerticalBarResults;

        /// <summary>
        /// Describes the list of bars that are divided by the load combination type for which results are calculated. 
        /// </summary>
        private IList<IFEMResult> barResultsLoadCombinationType;

        /// <summary>
        /// Describes the name of a compression bottom layer. 
        /// </summary>
        private string compressionBottomLayerName;

        /// <summary>
        /// Describes the name of a tensile bottom layer. 
        /// </summary>
        private string tensionBottomLayerName;

        /// <summary>
        /// Describes the name of a compression top layer. 
        /// </summary>
        private string compressionTopLayerName;

        /// <summary>
        /// Describes the name of  a tensile top layer. 
        /// </summary>
        private string tensionTopLayerName;

        /// <summary>
        /// Describes the list of point load details. 
        /// </summary>
        private List<IPointLoad> loads;

        /// <summary>
        /// Describes the type of display of calculated result. 
        /// </summary>
        private StoreyFloorPlanEnum resultDisplay;

        /// <summary>
        /// Creates an instance of the <see cref="PdfStoreyCanvasMaximumColumnForces" /> class.
        /// </summary>
        /// <param name="pdfBuilder">Pdf builder. </param>
        /// <param name="loadCombinationService">Service for getting data about load combinations. </param>
        /// <param name="buildingSelector">>Building selector.</param>
        /// <param name="unitOfWork">Provides the repositories. </param>
        /// <param name="joinLoads">Joins load and cover point loads</param>
        public PdfStoreyCanvasMaximumColumnForces(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IJoinLoads joinLoads)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.joinLoads = joinLoads;
        }

        /// <summary>
        /// Adds drawings to pdf canvas layers at the maximum bar forces design forces for each load combination type.
        /// </summary>
        public void CreateColumnForcesMaximumLoadCombinationType()
        {
            resultDisplay = StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage;

            var bars = VerticalBars().ToList();
            // Cover point loads are merged with ordinary point loads, so permanent loads from both
            // sources can be removed at the nodes.
            loads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(bars.Select(x => x.Element.Guid)).ToList();
            loads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(bars.Select(x => x.Element.Guid)));
            // Results for all vertical bars are loaded once and then filtered per combination,
            // instead of querying the repository on each pass.
            allVerticalBarResults = unitOfWork.BarResultRepository.GetAllResultOnElements(bars.Select(x => x.Element.Guid)).ToList();

            var loadCombinationTypes = loadCombinationService.GetAllLoadCombinationTypesToPrint();
            foreach (LoadCombinationType type in loadCombinationTypes)
            {
                var loadCombinationsToPrint =
                loadCombinationService.GetAllLoadCombinationsToPrintByType(type).Select(x => x.Guid).ToList();
                // Each loop pass overwrites the shared result field and the layer-name fields, so
                // the calls that follow must run in this order: filter, name, membership, then
                // draw.
                GetRebarResultsInLoadCombinationType(loadCombinationsToPrint.ToList());

                // When a type or combination has no results, no layers are created for it, which
                // keeps the PDF free of empty layer toggles.
                if (barResultsLoadCombinationType.Any())
                {
                    // The type name goes into the layer names and the membership, so two types
                    // with the same name would share layers.
                    DefineLayerNames(type.ToString());
                    AddLayerMemberships(type.ToString());

                    foreach (var verticalBar in bars)
                    {
                        AddForceConnectionPoint(verticalBar);
                    }
                }
            }
        }

        /// <summary>
        /// Adds drawings to pdf canvas layers containing the maximum section forces in each column:
        /// on the store plan. 
        /// </summary>
        /// <param name="storeyFloorPlanEnum">Type of display of calculated results.</param>
        public void CreateColumnForcesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;

            var bars = VerticalBars().ToList();
            loads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(bars.Select(x => x.Element.Guid)).ToList();
            loads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(bars.Select(x => x.Element.Guid)));
            allVerticalBarResults = unitOfWork.BarResultRepository.GetAllResultOnElements(bars.Select(x => x.Element.Guid)).ToList();

            // In every mode except all combinations on a page, only the combination currently
            // chosen in the building selector is drawn.
            var loadCombinationsToPrint = storeyFloorPlanEnum != StoreyFloorPlanEnum.AllLoadCombinationOnPage ?
                new List<ILoadCombination>
            {
                buildingSelector.Loads.Get.LoadCombination()
            }
            : loadCombinationService.GetAllCalculatedToPrint();

            foreach (ILoadCombination loadComb in loadCombinationsToPrint)
            {
                // The combination guid, not its display name, is used as the layer key so that
                // layer names stay unique. The readable name is shown only in the tooltips.
                string loadCombName = loadComb.Guid.ToString();
                GetRebarResultsInLoadCombinationType(new List<Guid>() {loadComb.Guid});

                if (barResultsLoadCombinationType.Any())
                {
                    DefineLayerNames(loadCombName);
                    AddLayerMemberships(loadCombName);

                    foreach (var verticalBar in bars)
                    {
                        AddForceConnectionPoint(verticalBar);
                    }
                }
            }
        }

        /// <summary>
        /// Gets all vertical bars placed on the plane.
        /// </summary>
        /// <returns>List of bar elements</returns>
        private IEnumerable<IElementDefinition<IBarLocationMark>> VerticalBars()
        {
            // A bar counts as vertical when the absolute Z of its left vector is within 1e-4 of 1.
            // This catches columns pointing both up and down, and GetNormalForces later uses the
            // sign to tell which end is the top.
            var bars = buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Where(x =>
                Math.Abs(Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4));
            return bars;
        }

        /// <summary>
        /// Defines the collection of bar results. 
        /// </summary>
        /// <param name="loadCombinationGuids">Load combination </param>
        private void GetRebarResultsInLoadCombinationType(IReadOnlyCollection<Guid> loadCombinationGuids)
        {
            // This is rebuilt on every call, so results from the previous combination or type
            // never leak into the next drawing pass. If a result's guid appears twice in the input
            // list, that result is added twice.
            barResultsLoadCombinationType = new List<IFEMResult>();

            foreach (var barResult in allVerticalBarResults)
            {
                foreach (var loadCombinationGuid in loadCombinationGuids)
                {
                    if (barResult.LoadCombinationGuid == loadCombinationGuid)
                    {
                        barResultsLoadCombinationType.Add(barResult);
                    }
                }
            }
        }

        /// <summary>
        /// Defines the layer names based on load combination type.
        /// </summary>
        /// <param name="loadCombinationName">Name of the load combination.</param>
        private void DefineLayerNames(string loadCombinationName)
        {
            // Each layer name is made from a "C" prefix, the combination key and a two-letter
            // suffix, so the four layers of one combination never clash with those of another.
            compressionBottomLayerName = "C" + loadCombinationName + "CB";
            tensionBottomLayerName = "C" + loadCombinationName + "TB";
            compressionTopLayerName = "C" + loadCombinationName + "CP";
            tensionTopLayerName = "C" + loadCombinationName + "TT";
        }

        /// <summary>
        /// Adds force connection point to the vertical bars. 
        /// </summary>
        /// <param name="verticalBar">A vertical bar</param>
        private void AddForceConnectionPoint(IElementDefinition<IBarLocationMark> verticalBar)
        {
            (BarMaximumForce maximumForceTop, BarMaximumForce maximumForceBottom) = GetNormalForces(verticalBar);
            Point2D startPoint = GetBarCenterLocation(verticalBar);
            // The label lands 4 units away from the column centre in the direction (0.3, 1). Its
            // unit vector is about (0.287, 0.958), so the landing offset is about (1.15, 3.83),
            // giving every label the same slanted leader.
            Point2D endPoint = startPoint.DeepCopy().Add(new Point2D(0.3, 1).ConvertToUnitVector().Scale(4));

            // A label is drawn only when the force exceeds one unit of the last printed decimal
            // place. For example, with a rounding of 2, only values above 0.01 appear, so values
            // that would print as zero are skipped.
            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < maximumForceTop.AbsoluteCompression.Value)
            {
                pdfBuilder.ContinueCanvas()
                .AddMultiLeader()
                    .ArrowHeadLocation(startPoint.X, startPoint.Y)
                    .TextLandingPosition(endPoint.X, endPoint.Y)
                        .Append(-maximumForceTop.AbsoluteCompression.Value)
                        .Action
                    .ToolTip(unitOfWork.LoadCombinationRepository.Get(maximumForceTop.AbsoluteCompression.Guid).Name, Fonts.Regular)
                .AddToLayer(compressionBottomLayerName)
                .FontSize(7)
                .Color(Color.Red)
                .Build();
            }

            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < maximumForceTop.AbsoluteTension.Value)
            {
                pdfBuilder.ContinueCanvas()
                .AddMultiLeader()
                    .ArrowHeadLocation(startPoint.X, startPoint.Y)
                    .TextLandingPosition(endPoint.X, endPoint.Y)
                        .Append(maximumForceTop.AbsoluteTension.Value)
                        .Action
                    .ToolTip(unitOfWork.LoadCombinationRepository.Get(maximumForceTop.AbsoluteTension.Guid).Name, Fonts.Regular)
                .AddToLayer(tensionBottomLayerName)
                .FontSize(7)
                .Color(Color.Blue)
                .Build();
            }

            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < maximumForceBottom.AbsoluteCompression.Value)
            {
                pdfBuilder.ContinueCanvas()
                .AddMultiLeader()
                    .ArrowHeadLocation(startPoint.X, startPoint.Y)
                    .TextLandingPosition(endPoint.X, endPoint.Y)
                        .Append(-maximumForceBottom.AbsoluteCompression.Value)
                        .Action
                    .ToolTip(unitOfWork.LoadCombinationRepository.Get(maximumForceBottom.AbsoluteCompression.Guid).Name, Fonts.Regular)
                .AddToLayer(compressionTopLayerName)
                .FontSize(7)
                .Color(Color.Red)
                .Build();
            }

            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < maximumForceBottom.AbsoluteTension.Value)
            {
                pdfBuilder.ContinueCanvas()
                .AddMultiLeader()
                    .ArrowHeadLocation(startPoint.X, startPoint.Y)
                    .TextLandingPosition(endPoint.X, endPoint.Y)
                        .Append(maximumForceBottom.AbsoluteTension.Value)
                        .Action
                    .ToolTip(unitOfWork.LoadCombinationRepository.Get(maximumForceBottom.AbsoluteTension.Guid).Name, Fonts.Regular)
                .AddToLayer(tensionTopLayerName)
                .FontSize(7)
                .Color(Color.Blue)
                .Build();
            }
        }

        /// <summary>
        /// Sets the start location of the force notation. 
        /// </summary>
        /// <param name="verticalBar">A vertical bar</param>
        /// <returns>Start location of the force notation as Point - object</returns>
        private static Point2D GetBarCenterLocation(IElementDefinition<IBarLocationMark> verticalBar)
        {
            var physicalAlignedBar = verticalBar.CastMark<IPhysicalAlignment>();

            Point2D halfHeight = new Point2D();
            // A bar without physical alignment uses a zero offset, so its label points at the
            // placement itself.
            if (physicalAlignedBar != null)
            {
                halfHeight = physicalAlignedBar.PhysicalAlignment.First();
            }

            double crossProduct = new Point3D(1, 0, 0).CrossProduct(verticalBar.Element.Quaternion.GetUpVector()).Z;
            double dotProduct = verticalBar.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1, 0, 0));
            // Atan2 of the vertical part of X×u and the dot product gives the signed angle, from
            // -π to π, of the up vector from the X axis, so the direction of the rotation is kept.
            double angle = Math.Atan2(crossProduct, dotProduct);

            var scale = 10;
            // The placement plus the rotated physical alignment offset is multiplied by 10 to
            // reach drawing units. The same scale must be kept for every column so that labels
            // stay aligned with the plan.
            return ((Point2D) verticalBar.Element.Placement.DeepCopy()).Add(((Point2D) halfHeight.DeepCopy()).Rotate(angle)).Scale(scale);

        }

        /// <summary>
        /// Assigns a member layer to the force notation.
        /// </summary>
        /// <param name="loadCombinationName">Load combination loadCombinationName</param>
        private void AddLayerMemberships(string loadCombinationName)
        {
            var compressionTop = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(compressionTopLayerName)
                            .AllOn()
                        .AddLayer("Compression")
                        .AddLayer("Top")
                        .AddLayer(loadCombinationName)
                        .AddLayer(elementTypesLanguage.Columns);

            var tensionTop = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(tensionTopLayerName)
                            .AllOn()
                        .AddLayer("Tension")
                        .AddLayer("Top")
                        .AddLayer(loadCombinationName)
                        .AddLayer(elementTypesLanguage.Columns);

            var compressionBottom = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(compressionBottomLayerName)
                            .AllOn()
                        .AddLayer("Compression")
                        .AddLayer("Bottom")
                        .AddLayer(loadCombinationName)
                        .AddLayer(elementTypesLanguage.Columns);

            var tensionBottom = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(tensionBottomLayerName)
                            .AllOn()
                        .AddLayer("Tension")
                        .AddLayer("Bottom")
                        .AddLayer(loadCombinationName)
                        .AddLayer(elementTypesLanguage.Columns);

            // In every mode except a single combination per page, the combination layer is added a
            // second time on top of the membership already built above.
            if (resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
            {
                compressionTop.AddLayer(loadCombinationName);
                tensionTop.AddLayer(loadCombinationName);
                compressionBottom.AddLayer(loadCombinationName);
                tensionBottom.AddLayer(loadCombinationName);
            }

            compressionTop.Build();
            tensionTop.Build();
            compressionBottom.Build();
            tensionBottom.Build();

        }

        /// <summary>
        /// Gets normal forces in columns and sorts them. 
        /// </summary>
        /// <param name="verticalBar">A vertical bar</param>
        /// <returns>Sorted normal forces</returns>
        private Tuple<BarMaximumForce, BarMaximumForce> GetNormalForces(IElementDefinition<IBarLocationMark> verticalBar)
        {
            Point3D columnDirection = verticalBar.Element.Quaternion.GetLeftVector();
            List<IFEMResult> barResultsPerBar = barResultsLoadCombinationType
                    .Where(x => x.ElementGuid == verticalBar.Element.Guid).ToList();

            // Both trackers start empty and keep, across combinations, the largest compression and
            // tension along with the combination that produced them.
            var maximumForceTop = new BarMaximumForce() { ElementGuid = verticalBar.Element.Guid };
            var maximumForceBottom = new BarMaximumForce() { ElementGuid = verticalBar.Element.Guid };
            // The bottom node is the end point of the mark edge, carried into global coordinates.
            // Its equality check against load placements depends on this transform.
            Point3D bottomNodeLocation = verticalBar.Mark.Edge.GetEndPoint2D() 
                                            .TransformLocalToGlobal(verticalBar.Element.Quaternion, verticalBar.Element.Placement);

            foreach (IFEMResult barResult in barResultsPerBar)
            {
                Guid loadCombinationGuid = barResult.LoadCombinationGuid;
                // Point loads are resolved for each combination, so which loads are removed can
                // differ between combinations.
                List<IPointLoad> curLoads = joinLoads.PointLoads(loads, barResult.LoadCombinationGuid).ToList();

                // Permanent point loads placed exactly at a node are taken out of the end force
                // before it is compared, so the label shows only the force carried by the column
                // itself. The top node is taken to be the element placement.
                double topForce = barResult.LineResults.First().Force.X - RemovePointLoadsFromLineResult(columnDirection, verticalBar.Element.Placement, curLoads);
                // Column direction points toward the element's first edge point when its Z is
                // positive, so the first line result (index zero) is the top end; otherwise the
                // two ends swap. A column whose direction has zero Z is treated as pointing
                // downward.
                double bottomForce = barResult.LineResults.Last().Force.X - RemovePointLoadsFromLineResult(columnDirection, bottomNodeLocation, curLoads);
                if (0 < columnDirection.Z)
                {
                    maximumForceTop.AddForce(topForce, loadCombinationGuid);
                    maximumForceBottom.AddForce(bottomForce, loadCombinationGuid);
                }
                else
                {
                    maximumForceTop.AddForce(bottomForce, loadCombinationGuid);
                    maximumForceBottom.AddForce(topForce, loadCombinationGuid);
                }
            }

            return new Tuple<BarMaximumForce, BarMaximumForce>(maximumForceTop, maximumForceBottom);
        }

        /// <summary>
        /// Removes the point loads from line result. 
        /// </summary>
        /// <param name="columnDirection">The direction of the column loading. </param>
        /// <param name="nodeLocation">Node location</param>
        /// <param name="pointLoadsOnBar">Force of point loads</param>
        /// <returns>Force without point loads</returns>
        private static double RemovePointLoadsFromLineResult(Point3D columnDirection, Point3D nodeLocation, IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            // With no loads at the node, or only non-permanent ones, the returned amount is zero
            // and the line force is used as it is.
            double forceToRemove = 0;
            foreach (IPointLoad pointLoad in pointLoadsOnBar)
            {
                // Matching is by exact equality of placement, so a load whose location differs
                // from the node by any rounding amount is not removed.
                if (nodeLocation.Equals(pointLoad.Placement))
                {
                    // Only the load component along the column axis counts. For example, a
                    // permanent load of value 10 with direction (0, 0, -1) on a column pointing
                    // (0, 0, 1) gives an axial force of -10, which adds 10 to the amount removed.
                    double axialForce = pointLoad.Direction.DotProduct(columnDirection) * pointLoad.Value;
                    if (pointLoad.LoadType == LoadType.Force)
                    {
                        // The subtraction together with the caller's subtraction means the axial
                        // component is added back to the line force. Variable loads at the node
                        // are never removed.
                        forceToRemove -= axialForce;
                    }
                }
            }

            return forceToRemove;
        }
    }
}

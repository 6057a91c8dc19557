/*
 * Places axial force markers, taken from bar results, where rebar anchorages on the selected plane
 * meet shells. Drawing goes through PdfCanvasPointLoad, and layer memberships are registered so
 * the force tags can be toggled per load combination. CreateRebarAnchorages draws for the
 * selector's active combination with an empty layer prefix. AllLoadCombinations instead loops over
 * every combination calculated for printing and switches the selector's active combination before
 * each pass, because result lookups read the selector, not the field. Clear resets the shared
 * state: the one-time layer button flag and the guid prefix of the layer names.
 */
using System.Linq;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using Domain.Language.Printing;
using PrefabPrint.Print.Drawing.Icons;
using FluentPDF.File;
using FluentPDF.Canvas;
using Common.Interfaces.Common;
using Domain.Services.LoadCombinations;
using PrefabPrint.Print.Drawing.Object.Load.Point;
using FluentPDF.Common;
using System;
using Domain.Services.Bar.Anchorage;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasRebarAnchorageForces : IClear<PdfCanvasRebarAnchorageForces>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IUnitOfWork unitOfWork;

        private readonly PdfIcons pdfIcons;
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        /// <summary>
        /// Base layer name shared by the force drawings, the hide button and the membership names.
        /// </summary>
        private readonly string layerName;

        private ICanvasBuilderFacade canvas;
        /// <summary>
        /// True after Clear and set false once the hide-layer button is built, so a run adds at
        /// most one button.
        /// </summary>
        private bool addLayerButton;
        private Guid loadCombinationGuid;
        /// <summary>
        /// Prefix of the layer names; it stays empty for the single-combination pass, so those
        /// layers carry no guid.
        /// </summary>
        private string loadCombinationGuidString;

        public PdfCanvasRebarAnchorageForces(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService, IUnitOfWork unitOfWork, PdfIcons pdfIcons, PdfCanvasPointLoad pdfCanvasPointLoad)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.unitOfWork = unitOfWork;

            this.pdfIcons = pdfIcons;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
            layerName = printingLanguage.Anchorage + "Forces";
        }

        public void CreateRebarAnchorages()
        {
            Clear();
            AddAllRebarAnchorageForces();
        }
        public void AllLoadCombinations()
        {
            Clear();

            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint();
            foreach (var loadCombination in loadCombinations)
            {
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                // Required because AddForceConnectionPoint fetches results for the selector's
                // current combination.
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);

                AddAllRebarAnchorageForces();
            }
        }

        private void AddAllRebarAnchorageForces()
        {
            var anchorages = buildingSelector.Bars().GetRebarAnchorage()?.ToList();

            // A null anchorage sequence means nothing is drawn and the canvas is not continued.
            if (anchorages == null) return;

            canvas = pdfBuilder.ContinueCanvas();

            var anchoragesOnSelectedPlane = anchorages.Where(x => x.Truss.IsOnPlane(buildingSelector.Location.Get.Plane())).ToList();

            foreach (var anchorage in anchoragesOnSelectedPlane.ToList())
            {
                // Anchorages whose two ends connect to the same element are skipped.
                if (anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid) continue;

                AddForceConnectionPoint(anchorage);
            }
        }

        private void AddForceConnectionPoint(Domain.Services.Bar.Anchorage.IAnchorage bar)
        {
            // Bars without results in this combination are skipped; otherwise only the first line
            // result is used.
            if (!unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(buildingSelector.Loads.Get.LoadCombination().Guid, bar.Truss.Element.Guid).Any()) return;
            var barResult = unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElementAndLineIndex(buildingSelector.Loads.Get.LoadCombination().Guid, bar.Truss.Element.Guid).LineResults.FirstOrDefault();
            if (barResult == null) return;

            // Force.X is the axial force; negative values mean compression.
            double N = barResult.Force.X;

            // Forces that round to zero are skipped: with 2 decimals the threshold is 10^-2, so
            // |N| = 0.004 is not drawn.
            if (Math.Abs(N) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())) return;

            var startShell = buildingSelector.Shells().SelectAll().FirstOrDefault(x => x.Element.Guid == bar.StartConnectedElementGuid);
            var endShell = buildingSelector.Shells().SelectAll().FirstOrDefault(x => x.Element.Guid == bar.EndConnectedElementGuid);
            bool isCompression = N < 0;

            // When shells sit at both ends, the force is drawn only at the start shell, flagged as
            // action equal reaction.
            if (startShell != null && endShell != null)
            {
                CreateForce(bar, N, startShell, isCompression, actionEqualReaction: true);
            }
            else if (startShell != null)
            {
                CreateForce(bar, N, startShell, isCompression);
            }
            else if (endShell != null)
            {
                CreateForce(bar, N, endShell, isCompression);
            }
        }

        private void CreateForce(IAnchorage anchorage, double normalForce, IElementDefinition<ICoverMark> shell, bool isCompression, bool actionEqualReaction = false)
        {
            // If the anchorage does not intersect the shell, nothing is drawn.
            var point = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(shell);
            if (point == null)
                return;

            // The intersection point is moved from the shell's local axes to global coordinates,
            // and the direction depends on whether this shell is the start connection.
            var pointLoad = new PointLoad
            {
                LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                Placement = point.TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement),
                Value = normalForce,
                Direction = anchorage.Direction(anchorage.StartConnectedElementGuid == shell.Element.Guid)
            };

            // Forces go to prefix+layerName and tags to prefix+layerName+"Tags"; the two booleans
            // mark tension and compression. Layer setup only happens when Create reports success.
            if (pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Bars().GetRebarAnchorageReference(anchorage), loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags", !isCompression, isCompression, actionEqualReaction))
            {
                if (addLayerButton)
                {
                    // The button is placed at the lower-left corner of the left side panel.
                    var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
                    canvas.Layer.Name(layerName).HideInLayers().Build();

                    ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilderFacade>)canvas.AddHideLayerButton().RelativeToCanvas(position.GetX(), position.GetY()).Width(30).Height(13)
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                        .SetBuildReference("LeftSidePanel")
                        .Icon(pdfIcons.RebarIcon.GetNameReference())
                        .Description(printingLanguage.Anchorage)
                        .AddToLayer(layerName))
                        .Build();
                    addLayerButton = false;
                }

                AddTagLayer();
            }
        }

        private void AddTagLayer()
        {
            // The tag membership is on only when the force layer and "ForceValues" are both on,
            // plus the combination layer when one is set.
            FluentPDF.Layer.Membership.IAddLayerBuilder iAddLayerBuilder = canvas.Layer.AddLayerMembership().Name(loadCombinationGuidString + layerName + "Tags").AllOn().AddLayer(layerName).AddLayer("ForceValues");

            // With a combination set, the force layer membership also depends on that
            // combination's layer.
            if (loadCombinationGuid != Guid.Empty)
            {
                ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilderFacade>)pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(loadCombinationGuidString + layerName).AllOn().AddLayer(layerName).AddLayer(loadCombinationGuidString)).Build();
                iAddLayerBuilder.AddLayer(loadCombinationGuidString);
            }

            ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilderFacade>)iAddLayerBuilder).Build();
        }

        /// <summary>
        /// Returns this so that calls can be chained.
        /// </summary>
        public PdfCanvasRebarAnchorageForces Clear()
        {
            addLayerButton = true;
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";

            return this;
        }
    }
}

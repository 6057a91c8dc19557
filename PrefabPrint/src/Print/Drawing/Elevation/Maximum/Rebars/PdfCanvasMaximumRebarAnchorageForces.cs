/*
 * Draws the maximum axial force of rebar anchorages on the current storey plane as point-load
 * symbols where each anchorage meets its connected shells. CreateRebarAnchorages filters
 * anchorages to the selector's plane, adds an "Anchorage" layer with a toggle button placed from
 * "LeftSidePanel", and then loops over each load combination type to print. For each type, it
 * stores the type name and maximum bar results in fields and builds layer memberships before
 * drawing. AddForceConnectionPoint and CreateForce read those fields, so they are only valid
 * inside that loop. The trace keys built in CreateForce match the membership names built in
 * MembershipLayers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using Ninject;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Mechanics;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object.Load.Point;

namespace PrefabPrint.Print.Drawing.Elevation.Maximum.Rebars
{
    public class PdfCanvasMaximumRebarAnchorageForces
    {
        private readonly IPdfBuilder                       pdfBuilder;
        private readonly IBuildingSelector                 buildingSelector;
        private readonly ILoadCombinationService           loadCombinationService;
        private readonly PdfIcons                          pdfIcons;
        private readonly IUnitOfWork                       unitOfWork;
        private readonly PdfCanvasPointLoad                pdfCanvasPointLoad;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage     printingLanguage     = new PrintingLanguage();

        /// <summary>
        /// Used as the layer name, as the suffix of every membership name and as the suffix of
        /// every trace key.
        /// </summary>
        private const string LayerName = "Anchorage";

        /// <summary>
        /// Per-iteration state: loadCombinationTypeName and results are set once per load
        /// combination type, and extremumTypeString is set per extremum inside
        /// AddForceConnectionPoint.
        /// </summary>
        private string loadCombinationTypeName;
        private string extremumTypeString;
        private IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> results;

        public PdfCanvasMaximumRebarAnchorageForces(IPdfBuilder                       pdfBuilder,
                                                    IBuildingSelector                 buildingSelector,
                                                    ILoadCombinationService           loadCombinationService,
                                                    PdfIcons                          pdfIcons,
                                                    IUnitOfWork                       unitOfWork,
                                                    PdfCanvasPointLoad                pdfCanvasPointLoad)
        {
            this.pdfBuilder                         = pdfBuilder;
            this.buildingSelector                   = buildingSelector;
            this.loadCombinationService             = loadCombinationService;
            this.pdfIcons                           = pdfIcons;
            this.unitOfWork                         = unitOfWork;
            this.pdfCanvasPointLoad                 = pdfCanvasPointLoad;
        }

        public void CreateRebarAnchorages()
        {
            // A null list ends the call before any layer or button is created.
            var rebarAnchorages = buildingSelector.Bars().GetRebarAnchorage()?.ToList();
            if (rebarAnchorages == null) return;

            IEnumerable<LoadCombinationType> loadCombinationTypesToPrint = loadCombinationService.GetAllLoadCombinationTypesToPrint();

            ICanvasBuilderFacade canvas = pdfBuilder.ContinueCanvas();

            // Only anchorages whose truss lies on the selector's plane are kept, and their bar
            // guids drive the results query. When none remain, the method returns without adding
            // the layer or button.
            var rebarAnchoragesOnThisStorey = rebarAnchorages.Where(x => x.Truss.IsOnPlane(buildingSelector.Location.Get.Plane())).ToList();
            var barGuids = rebarAnchoragesOnThisStorey.Select(x => x.Truss.Element.Guid).ToList();
            if (!rebarAnchoragesOnThisStorey.Any()) { return; }
            
            var leftSidePanel = pdfBuilder.ContinueCanvas()
                                          .GetObjectPosition("LeftSidePanel")
                                          .LeftLowerCorner();

            canvas.Layer
                  .Name(LayerName)
                  .HideInLayers()
                  .Build();

            canvas.AddHideLayerButton()
                  .RelativeToCanvas(leftSidePanel.GetX(), leftSidePanel.GetY())
                  .Width(30)
                  .Height(13)
                  .VerticalAlignment(VerticalAlignment.Middle)
                  .SetBuildReference("LeftSidePanel")
                  .Icon(pdfIcons.RebarIcon.GetNameReference())
                  .Description(printingLanguage.Anchorage.UppercaseFirst())
                  .AddToLayer(LayerName)
                  .Build();

            // Each load combination type gets its own memberships and symbols, keyed by the type's
            // name.
            foreach (var loadCombinationType in loadCombinationTypesToPrint)
            {
                loadCombinationTypeName = loadCombinationType.ToString();
                var loadCombinations = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType);
                // Results are replaced for each type and hold the maximum over that type's load
                // combinations for the bars on this plane.
                results = this.unitOfWork.BarResultRepository.GetMaximumResult(barGuids, loadCombinations.Select(x => x.Guid));

                MembershipLayers();
                foreach (var bar in rebarAnchoragesOnThisStorey)
                {
                    // Anchorages whose start and end connect to the same element are skipped.
                    if(bar.StartConnectedElementGuid == bar.EndConnectedElementGuid) {continue;}

                    AddForceConnectionPoint(bar);
                }
            }
        }

        private void AddForceConnectionPoint(IAnchorage bar)
        {
            // Only the ForceX result is drawn, and a bar with no load under it is skipped.
            var result = results.GetElement(bar.Truss.Element.Guid).GetResult(ForceType.ForceX);
            if (!result.AnyLoad()) return;
            
            // Each connected shell is looked up by guid and is null when no shell matches.
            var startElement = buildingSelector.Shells().SelectAll().FirstOrDefault( x => x.Element.Guid == bar.StartConnectedElementGuid);
            var endElement = buildingSelector.Shells().SelectAll().FirstOrDefault( x => x.Element.Guid == bar.EndConnectedElementGuid);
            
            // Minimum is skipped when the force is positive and Maximum when it is negative. So a
            // minimum of -12 is drawn as compression and a maximum of 8 as tension, while a zero
            // value passes both checks and is drawn as not compressed.
            foreach (ExtremumType extremumType in (ExtremumType[])Enum.GetValues(typeof(ExtremumType))) {
                
                extremumTypeString = extremumType.ToString();
                var normalForce  = result.Value(extremumType);

                if (extremumType == ExtremumType.Minimum && 0 < normalForce.Value) { continue; }
                if (extremumType == ExtremumType.Maximum && normalForce.Value < 0) { continue; }
                var isCompression              = normalForce.Value < 0;

                // With both shells found, the force is drawn once at the start shell and flagged
                // actionEqualReaction. With only one shell found, it is drawn at that shell. With
                // neither found, nothing is drawn.
                if (startElement != null && endElement != null)
                {
                    CreateForce(bar, normalForce, startElement, isCompression, actionEqualReaction: true);
                }
                else if(startElement != null)
                {
                    CreateForce(bar, normalForce, startElement, isCompression);
                }
                else if(endElement != null)
                {
                    CreateForce(bar, normalForce, endElement, isCompression);
                }
            }
        }

        private void CreateForce(IAnchorage anchorage, GuidValue normalForce,
            IElementDefinition<ICoverMark> shell, bool isCompression, bool actionEqualReaction = false)
        {
            // The anchorage's intersection with the shell is given in the shell's local
            // coordinates, and no symbol is drawn when there is none.
            Point2D forceConnectionPointOnLocalShell = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(shell);

            if (forceConnectionPointOnLocalShell == null) return;

            // The point is moved to global coordinates using the shell's quaternion and placement.
            // The direction depends on whether this shell is the anchorage's start-connected
            // element.
            var pointLoad = new PointLoad
            {
                LoadType = LoadType.Force,
                Placement = forceConnectionPointOnLocalShell.TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement),
                Value = normalForce.Value,
                Direction  = anchorage.Direction(anchorage.StartConnectedElementGuid == shell.Element.Guid)
            };

            // The key is type name + extremum + "Anchorage", e.g. a type named T with Maximum
            // gives "TMaximumAnchorage", which equals a membership name from MembershipLayers. The
            // "Values" variant matches the second membership.
            var traceKeyName = loadCombinationTypeName + extremumTypeString + LayerName;
            // The label names the load combination whose guid produced this extremum, read from
            // the repository.
            pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Bars().GetRebarAnchorageReference(anchorage), 
                traceKeyName, traceKeyName + "Values",
                isTensile: !isCompression, isCompression: isCompression, 
                actionEqualReaction: actionEqualReaction, 
                loadCombinationText:mechanicsLanguage.LoadCombination.UppercaseFirst()+ ": " + unitOfWork.LoadCombinationRepository.Get(normalForce.Guid).Name );
        }

        /// <summary>
        /// Each extremum gets two AllOn memberships. The first is visible only while the extremum,
        /// load combination type and Anchorage layers are all on. The second also needs the
        /// "ForceValues" layer, so value labels hide independently of the symbols.
        /// </summary>
        private void MembershipLayers()
        {
            foreach (ExtremumType extremumType in (ExtremumType[])Enum.GetValues(typeof(ExtremumType))) {

                pdfBuilder.ContinueCanvas()
                          .Layer
                          .AddLayerMembership()
                          .Name($"{loadCombinationTypeName}{extremumType}{LayerName}")
                          .AllOn()
                          .AddLayer(extremumType.ToString())
                          .AddLayer(loadCombinationTypeName)
                          .AddLayer(LayerName)
                          .Build();

                pdfBuilder.ContinueCanvas()
                          .Layer
                          .AddLayerMembership()
                          .Name($"{loadCombinationTypeName}{extremumType}{LayerName}Values")
                          .AllOn()
                          .AddLayer(extremumType.ToString())
                          .AddLayer(loadCombinationTypeName)
                          .AddLayer(LayerName)
                          .AddLayer("ForceValues")
                          .Build();
            }
        }
    }
}

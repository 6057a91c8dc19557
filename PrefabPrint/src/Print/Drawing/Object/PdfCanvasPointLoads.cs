/*
 * Draws the point forces and point moments of the building selection onto the PDF canvas, either
 * for the selector's current combination or for every combination returned for printing. Loads are
 * split by load type, and each type gets a hide-layer button from the shared point-load drawer
 * plus layer memberships linking its tags to "ForceValues" and, when a combination is set, to that
 * combination's layer. The kind being drawn passes from the drawing methods to the layer helpers
 * through the layerName field.
 */
using System;
using System.Linq;
using Common.Interfaces.Common;
using Domain.DataTransferObject.Enums;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Object.Load.Point;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasPointLoads : IClear<PdfCanvasPointLoads>
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;

        private string layerName;
        private Guid loadCombinationGuid;
        private bool addPointLoadsButton;
        private bool addMomentLoadsButton;
        /// <summary>
        /// Starts empty so that names built before any combination is set carry no prefix.
        /// </summary>
        private string loadCombinationGuidString = "";

        /// <summary>
        /// Unlike PdfCanvasLineLoads, this constructor does not call Clear, so both button flags
        /// start false. Create and AllLoadCombinations both call Clear before adding the buttons.
        /// </summary>
        public PdfCanvasPointLoads(ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfCanvasPointLoad pdfCanvasPointLoad)
        {
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
        }

        /// <summary>
        /// This also resets this class's own state, so no combination id left over from an
        /// earlier AllLoadCombinations call prefixes the layer names.
        /// </summary>
        public void Create()
        {
            pdfCanvasPointLoad.Clear();
            Clear();
            CreatePointLoads();
            CreateMomentLoads();
        }

        public void AllLoadCombinations()
        {
            // Resets the point-load drawer as well as this class before looping, so the buttons
            // come back for this run.
            pdfCanvasPointLoad.Clear();
            Clear();
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
                CreatePointLoads();
                CreateMomentLoads();
            }
        }

        private void CreatePointLoads()
        {
            // Only forces are kept here; moments come from a second query filtered on
            // LoadType.Moment.
            var pointLoads = buildingSelector.Loads.Get.PointLoads().Where(x => x.LoadType == LoadType.Force).ToList();
            layerName = "PointLoads";
            // Returns before setting up layers, so a kind with no loads gets no button and no
            // membership.
            if (!pointLoads.Any())
            {
                return;
            }
            AddPointLoadLayers();
            foreach (var pointLoad in pointLoads)
            {
                // Each load is drawn with its reference from the selector, into layer prefix plus
                // "PointLoads" and tags into the same name plus "Tags".
                pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Loads.Get.GetPointLoadReference(pointLoad), loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags");
            }
        }

        private void CreateMomentLoads()
        {
            var momentLoads = buildingSelector.Loads.Get.PointLoads().Where(x => x.LoadType == LoadType.Moment).ToList();
            layerName = "Moments";
            if (!momentLoads.Any())
            {
                return;
            }
            AddMomentLoadLayers();
            foreach (var pointLoad in momentLoads)
            {
                pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Loads.Get.GetPointLoadReference(pointLoad), loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags");
            }
        }

        private void AddPointLoadLayers()
        {
            // One button per type until Clear; button creation goes through the drawer, which is
            // told the load type and layer name.
            if (addPointLoadsButton)
            {
                pdfCanvasPointLoad.AddButtonLayer(LoadType.Force, layerName);
                addPointLoadsButton = false;
            }
            AddLayerMembership();
        }

        private void AddMomentLoadLayers()
        {
            if (addMomentLoadsButton)
            {
                pdfCanvasPointLoad.AddButtonLayer(LoadType.Moment, layerName);
                addMomentLoadsButton = false;
            }
            AddLayerMembership();
        }

        private void AddLayerMembership()
        {
            // Tags show only while the type's layer and "ForceValues" are on, following the AllOn
            // policy.
            var addLayerBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues");
            // With a combination set, both the tag membership and a drawing membership named
            // prefix plus layer also require the combination's layer; without one, no drawing
            // membership is built and the bare layer name is used directly.
            if (loadCombinationGuid != Guid.Empty)
            {
                addLayerBuilder.AddLayer(loadCombinationGuidString);
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(loadCombinationGuidString + layerName)
                    .AllOn().AddLayer(layerName).AddLayer(loadCombinationGuidString).Build();
            }
            addLayerBuilder.Build();
        }

        public PdfCanvasPointLoads Clear()
        {
            // Re-arms both buttons and drops the combination prefix.
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";
            addPointLoadsButton = true;
            addMomentLoadsButton = true;

            return this;
        }

    }
}

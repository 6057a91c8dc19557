/*
 * Adds a load-combination-type header, then one layer and one toggle button for every load
 * combination type that the service returns for printing. Layers are named by the enum's ToString
 * and built with HideInLayers, and only the first layer is left visible. Each button joins its own
 * type's layer. For every other type, it lists that layer to hide and its EyeSlashed layer to show
 * on hide. The header is positioned from the RightSidePanelButtons reference, while each button is
 * placed at the lower-left corner of the last added object.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Services.EnumConverters.Loads;

namespace PrefabPrint.Print.Drawing.Layers.Force {
    public class LayerLoadCombinationTypesBuilder : ICanvasToggleButtonBuilder {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        public LayerLoadCombinationTypesBuilder(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder) {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
        }

        public ICanvasToggleButtonBuilder Build() {
            Header();
            MemberShipLayers();
            // The service is queried again here, after MemberShipLayers has read it. The names are
            // the ToString of each type and match the layer names.
            List<LoadCombinationType> loadCombinationTypes = loadCombinationService.GetAllLoadCombinationTypesToPrint().ToList();
            List<string> loadCombinationTypeNames = loadCombinationTypes.Select(x => x.ToString()).ToList();
            foreach (LoadCombinationType loadCombinationType in loadCombinationTypes) {
                PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
                // Each button is 10 wide and 6 high, and its description comes from the converter.
                // The button is not built yet, so hide entries can still be added.
                var buttonLoadCombinationType = pdfBuilder.ContinueCanvas().AddHideLayerButton()
                                                          .RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                                                          .Width(10).Height(6)
                                                          .VerticalAlignment(VerticalAlignment.Baseline)
                                                          .Description(loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombinationType))
                                                          .VisibleStyle.Color(Color.Blue).Return()
                                                          .AddToLayer(loadCombinationType.ToString());
                // This is the same list instance, not a copy. Except reads it without changing it,
                // so every iteration starts from all type names.
                List<string> shownLoadCombinationTypeNames = loadCombinationTypeNames;
                List<string> justOneIsShown = new List<string> {
                    loadCombinationType.ToString()
                };

                // For example, with types A, B, C and the button for B, Except yields A and C. The
                // button then hides A and C and shows AEyeSlashed and CEyeSlashed. Except also
                // drops duplicate names.
                List<string> restNamesToHide = shownLoadCombinationTypeNames.Except(justOneIsShown).ToList();
                foreach (string restNameToHide in restNamesToHide) {
                    buttonLoadCombinationType.AddLayerToHide(restNameToHide);
                    buttonLoadCombinationType.AddLayerToShowOnHide(restNameToHide + "EyeSlashed");
                }

                // The button is built after the loop, so every hide and show entry is already on
                // it.
                buttonLoadCombinationType.Build();
            }

            return this;
        }
        private void Header() {
            // Unlike the other side-panel headers, this one is not built under a reference. The
            // buttons that follow are positioned from the last added object instead.
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
            pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + defaultLanguage.Type)
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .FontSize(16)
                      .Build();
        }
        private void MemberShipLayers() {
            // The flag leaves only the first type's layer visible. For example, with A, B, C, A
            // stays visible and B and C get HideInView. With no types, no layers are built and
            // Build adds only the header.
            bool isVisible = true;
            foreach (LoadCombinationType loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint().ToList()) {
                var layerBuilder = pdfBuilder.ContinueCanvas().Layer
                                             .Name(loadCombinationType.ToString()).HideInLayers();
                if (isVisible) {
                    isVisible = false;
                } else {
                    layerBuilder.HideInView();
                }
                layerBuilder.Build();
            }
        }
    }
}

/*
 * Draws the shells of the selected location. Physical walls and plates are coloured by material
 * type, then fictitious shells are drawn uncoloured in the plates layer, each with its own
 * tooltip. The wall and plate layers are created up front, and only when matching items exist. A
 * single toggle button is added before the first physical shell is drawn. The canvas builder
 * returned by each DrawPlaneElements call is passed into the next call.
 */
using System.Linq;
using FluentPDF.Canvas;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using Common.ExtensionMethods;
using Domain.Language.ElementTypes;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.ElementInformation;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasShells
    {
        #region Fields

        private readonly IUnitOfWork unitOfWork;

        private readonly IBuildingSelector buildingSelector;

        private readonly IPdfBuilder pdfBuilder;

        private readonly PdfIcons pdfIcons;

        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        private readonly PdfShellInformationText pdfShellInformationText;

        #endregion Fields

        #region Constructors

        public PdfCanvasShells(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfIcons pdfIcons, PdfShellInformationText pdfShellInformationText)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfShellInformationText = pdfShellInformationText;
        }

        #endregion Constructors

        #region Public Methods

        public void Create()
        {
            // Reassigned after each drawn element with the builder that DrawPlaneElements returns.
            var firstLayer = pdfBuilder.ContinueCanvas();
            var createdIcons = false;

            if (buildingSelector.Shells().GetWalls().Any())
            {
                firstLayer.Layer
                    .Name(elementTypesLanguage.Walls.UppercaseFirst())
                    .HideInLayers().Build();
            }

            // The plates layer is created only when some FEM mark is not a wall. Fictitious shells
            // drawn further down also go into this layer.
            if (buildingSelector.Shells().GetFEMMarks().Any(x => x.Mark.Type != Domain.DataTransferObject.Enums.ElementType.Wall))
            {
                firstLayer.Layer
                    .Name(elementTypesLanguage.Plates.UppercaseFirst())
                    .HideInLayers().Build();
            }

            foreach (var definition in buildingSelector.Shells().GetPhysicalMarks())
            {
                // The colour comes from the material type of the material that the mark references
                // in the repository.
                var pdfColor = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(definition.Mark.Material).MaterialType);

                // Walls go to the walls layer; every other element type goes to the plates layer.
                var layer = definition.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Wall ? this.elementTypesLanguage.Walls : this.elementTypesLanguage.Plates;
                // Only the first physical shell adds the button. The button uses the wall icon and
                // targets the layer of that first shell.
                if (!createdIcons)
                {
                    createdIcons = true;
                    // The maximum line load size is set to 10 while the button is built, then set
                    // back to its default once the button is done.
                    pdfBuilder.Settings.Sizes.SetMaximumLineLoadSize(10).SetMinimumPointForceSize(4);
                    var pdfPoint = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
                    firstLayer.AddHideLayerButton()
                        .RelativeToCanvas(pdfPoint.GetX(), pdfPoint.GetY())
                        .Width(10)
                        .Height(13)
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top)
                        .SetBuildReference("LeftSidePanel")
                        .Icon(this.pdfIcons.WallIcon.GetNameReference())
                        .Description(layer)
                        .AddToLayer(layer.UppercaseFirst())
                        .Build();
                    pdfBuilder.Settings.Sizes.SetLineLoadDefaultSize();
                }


                firstLayer = PdfCanvasGeometry.DrawPlaneElements(firstLayer, definition, pdfColor, layer.UppercaseFirst(), pdfShellInformationText.ShellInformationToolTip(definition));
            }

            foreach (var definition in buildingSelector.Shells().GetFictitiousShells())
            {
                // Fictitious shells get Color.None and always use the plates layer and their own
                // tooltip text.
                firstLayer = PdfCanvasGeometry.DrawPlaneElements(firstLayer, definition, FluentPDF.Enum.Color.None, elementTypesLanguage.Plates.UppercaseFirst(), pdfShellInformationText.FictitiousShellInformationToolTip(definition));
            }
        }

        #endregion Public Methods
    }
}

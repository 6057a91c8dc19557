using System.Collections.Generic;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.InCircle;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas
{
    /// <summary>
    /// Fluent entry point for one canvas; every Add method starts a sub-builder whose own Build
    /// returns back to this facade.
    /// </summary>
    public interface ICanvasBuilderFacade : IRelativeTo<ICanvasBuilderFacade>, IFluentInterface, ICanvasOffsetObjects<ICanvasBuilderFacade>
    {
        /// <summary>
        /// Layer builder for grouping canvas objects into named, toggleable layers.
        /// </summary>
        ILayerTypeBuilder
            Layer { get; }

        /// <summary>
        ///     Structure object for drawing lines and lineloads.
        /// </summary>
        IStructureBuilderFacade AddStructure { get; }

        /// <summary>
        /// Starts a free path; the path is only drawn once its own Build is called.
        /// </summary>
        IPathBuilder AddShape();

        /// <summary>
        /// Content is placed either relative to the canvas or relative to the page, and then
        /// optionally given a tool tip.
        /// </summary>
        IRelativeToCanvas<IContentToolTipBuilder<ICanvasBuilderFacade>, IContentToolTipBuilder<ICanvasBuilderFacade>
        > AddContent();

        /// <summary>
        /// Text placement follows the same canvas-or-page choice as AddContent.
        /// </summary>
        IRelativeToCanvas<IAppendText<ICanvasTextBuilder>, IAppendText<ICanvasTextBuilder>> AddText();

        /// <summary>
        /// A multi leader is built in a fixed order: arrow head location first, then an optional
        /// arrow head, then the text landing position.
        /// </summary>
        IArrowHeadLocation AddMultiLeader();

        /// <summary>
        /// Circled content needs its insertion point before anything else can be set.
        /// </summary>
        IInsertionPointBuilder<ICanvasCircleContentBuilder>
            AddContentInCircle();

        /// <summary>
        /// Moves the whole canvas; TranslateNewObjectsBy only shifts objects added afterwards.
        /// </summary>
        ICanvasBuilderFacade Translate(double x, double y);

        /// <summary>
        /// Adds a button that hides or shows layers; width and height must be given in that order
        /// after the placement.
        /// </summary>
        IRelativeToCanvas<IWidthBuilder<IHeightBuilder<Content.ButtonToggle.IButtonBuilder>>,
            IWidthBuilder<IHeightBuilder<Content.ButtonToggle.IButtonBuilder>>> AddHideLayerButton();

        /// <summary>
        /// Same as the parameterless overload, but with the layers to toggle given up front as a
        /// list.
        /// </summary>
        IRelativeToCanvas<IWidthBuilder<IHeightBuilder<Content.ButtonToggle.IButtonBuilder>>,
            IWidthBuilder<IHeightBuilder<Content.ButtonToggle.IButtonBuilder>>>
            AddHideLayerButton(List<string> namesOfLayersToToggle);

        /// <summary>
        ///     The future left lower corner of the PdfCanvas.
        /// </summary>
        /// <param name="includeStructureObjects">True if the StructureObjects should be included.</param>
        new PdfPoint LeftLowerCorner(bool includeStructureObjects = true);

        /// <summary>
        ///     The future right top corner of the PdfCanvas.
        /// </summary>
        /// <param name="includeStructureObjects">True if the StructureObjects should be included.</param>
        new PdfPoint RightTopCorner(bool includeStructureObjects = true);

        /// <summary>
        ///     The corner lower corner of all objects that will not be added during the build process.
        /// </summary>
        /// <param name="includeStructureObjects">True if the StructureObjects should be included.</param>
        PdfPoint LeftLowerCornerNoButtons(bool includeStructureObjects = true);

        /// <summary>
        ///     The corner top right corner of all objects that will not be added during the build process.
        /// </summary>
        /// <param name="includeStructureObjects">True if the StructureObjects should be included.</param>
        PdfPoint RightTopCornerNoButtons(bool includeStructureObjects = true);

        /// <summary>
        ///     The current canvas size till the last item was inserted.
        /// </summary>
        /// <param name="includeStructureObjects">True if the structureObjects should be in the size</param>
        /// <returns></returns>
        PdfPoint GetCurrentCanvasSize(bool includeStructureObjects = true);

        /// <summary>
        ///     Return a PdfPoint, that represent the current location
        ///     of the point submitted in the current canvas.
        /// </summary>
        /// <param name="x">X location on the canvas.</param>
        /// <param name="y">Y location on the canvas.</param>
        PdfPoint GetCurrentPageLocationOfPointOnCanvas(double x, double y);

        /// <summary>
        ///     The current canvas size till the last item was inserted
        ///     that do not append buttons.
        /// </summary>
        /// <param name="includeStructureObjects">True if the structureObjects should be in the size.</param>
        /// <returns></returns>
        PdfPoint GetCurrentCanvasSizeNoButtons(bool includeStructureObjects = true);

        /// <summary>
        ///     Receive the wrapped builder to add another canvasBuilder or
        ///     create the Pdf.
        /// </summary>
        /// <returns>Wrapping PdfBuilder </returns>
        IPdfBuilder Build();

        /// <summary>
        ///     The canvas will be build, but the wrapping
        ///     canvasBuilder will be given back for further additions to the
        ///     similar canvas.
        /// </summary>
        /// <returns>The given back canvasBuilder</returns>
        ICanvasBuilderFacade BuildDoNotRelease();

        /// <summary>
        /// Scaling is chosen through a separate builder that returns to this facade.
        /// </summary>
        IScaleCanvasBuilder Scaling();

        /// <summary>
        /// Hands back the wrapping PdfBuilder, as Build does.
        /// </summary>
        IPdfBuilder Release();

        /// <summary>
        ///     Method to convert the ICanvasBuilderFacade to an BlockElement that can be added to an document or an canvas.
        /// </summary>
        /// <returns></returns>
        iText.Layout.Element.IBlockElement ToBlockElement();

        /// <summary>
        ///     Stores the object as an image. The image can be
        ///     added with the
        /// </summary>
        /// <returns></returns>
        IPdfBuilder StoreAsImage(string referenceName);

        /// <summary>
        /// Bounding box of the object added most recently, so the next object can be placed against
        /// it.
        /// </summary>
        IBoundingBox GetLastAddedObjectPosition();

        /// <summary>
        /// Looks up the bounding box of an object by the name given through SetBuildReference.
        /// </summary>
        IBoundingBox GetObjectPosition(string referenceName);

        /// <summary>
        ///     Added to manage the negative position objects.
        /// </summary>
        IActionBuilder<ICanvasBuilder> GetGroup(string groupName);
    }
}

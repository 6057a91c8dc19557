using iText.Layout.Element;
using FluentPDF.Common;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    /// <summary>
    /// Toggle button that hides and shows named layers on the canvas.
    /// </summary>
    public interface IButtonBuilder : IBuilder<ICanvasBuilderFacade>, ILayer<IButtonBuilder>,
        IVerticalAlignmentBuilder<IButtonBuilder>, ICanvasObjectBuild<IButtonBuilder>, IZindex<IButtonBuilder>,
        ISetObjectReference<IButtonBuilder>
    {
        /// <summary>
        /// Sets a Tooltip Description.
        /// </summary>
        /// <param name="text">Tooltip Text</param>
        /// <returns></returns>
        IButtonBuilder Description(string text);
        /// <summary>
        /// Inserts a custom BlockElement as Display Icon. 
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        IButtonBuilder Icon(IBlockElement icon);
        /// <summary>
        /// Stores an images given from the stream, converts it to a given blockelement and 
        /// loads it on the setting. 
        /// </summary>
        /// <param name="imageFromStream"></param>
        /// <returns></returns>
        IButtonBuilder Icon(string imageFromStream);

        /// <summary>
        /// Style that is managing the showed text. If the field is empty, the
        /// custom Icon is not affected, if the text was already submitted.
        /// </summary>
        ITextStyleBuilder<IButtonBuilder> VisibleStyle { get; }

        /// <summary>
        /// Style that is managing the hidden text. If the field is empty, the
        /// custom Icon is not affected, if the text was already submitted.
        /// </summary>
        ITextStyleBuilder<IButtonBuilder> HiddenStyle { get; }

        /// <summary>
        /// May be called repeatedly; each call adds one more layer hidden by the button.
        /// </summary>
        IButtonBuilder AddLayerToHide(string layerNameToHide);

        /// <summary>
        /// This layer is shown while the hide layers are hidden.
        /// </summary>
        IButtonBuilder AddLayerToShowOnHide(string layerToShowOnHide);
    }

}

using FluentPDF.Canvas.Content;
using FluentPDF.Action.Javascript;
using System.Collections.Generic;
using System.Text;
using iText.Kernel.Font;

namespace FluentPDF.Action
{
    /// <summary>
    /// Click behaviours that can be attached to content: a reference, a tooltip, a hyperlink, a
    /// layer state change or JavaScript.
    /// </summary>
    public interface IAction<out TBuilder> :
        IReferenceToObject<TBuilder>,
        IToolTip<IContentBuilder<TBuilder>, TBuilder>,
        IReferenceToHyperlink<TBuilder>,
        Common.IFluentInterface
    {
        /// <summary>
        /// Sets a Optional Content Group
        /// </summary>
        /// <returns></returns>
        ISetOcgState<TBuilder> SetOcgState();

        /// <summary>
        /// Builds JavaScript to run when the action is triggered; Build() returns to the calling
        /// builder.
        /// </summary>
        IJavaScriptBuilder<TBuilder> JavaScript();
    }

    public interface IReferenceToHyperlink<out TBuilder> : Common.IFluentInterface
    {
        /// <summary>
        /// Links to the given target when clicked.
        /// </summary>
        TBuilder Hyperlink(string hyperlink);
    }

    public interface IReferenceToObject<out TBuilder> : Common.IFluentInterface
    {
        /// <summary>
        ///  reference to an document object created earlier
        ///  if such an object does not exist no action is build
        /// </summary>
        /// <param name="referenceName"></param>
        /// <returns></returns>
        TBuilder ReferenceTo(string referenceName);
    }

    /// <summary>
    /// Collects layers to switch on, off or toggle in a single action.
    /// </summary>
    public interface ISetOcgState<out TBuilder> : Common.IBuilder<TBuilder>, Common.IFluentInterface
    {
        ISetOcgState<TBuilder> AddOnLayers(List<string> layers);

        ISetOcgState<TBuilder> AddOnLayers(string layer);

        ISetOcgState<TBuilder> AddOffLayers(List<string> layers);

        ISetOcgState<TBuilder> AddOffLayers(string layer);

        ISetOcgState<TBuilder> AddToggleLayers(List<string> layers);

        ISetOcgState<TBuilder> AddToggleLayers(string layer);
    }

    public interface IToolTip<out TBuilder, out TBuilderAction> : Common.IFluentInterface
    {
        /// <summary>
        /// switch to building a content element for the tooltip
        /// </summary>
        /// <returns></returns>
        TBuilder ToolTip();

        /// <summary>
        /// use a simple string for the tooltip
        /// </summary>
        /// <param name="toolTip"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        TBuilderAction ToolTip(string toolTip, PdfFont font);

        /// <summary>
        /// use a simple string for the tooltip, in the regular font
        /// </summary>
        TBuilderAction ToolTip(string toolTip);

        /// <summary>
        /// Same as the string overload, using the builder's current text.
        /// </summary>
        TBuilderAction ToolTip(StringBuilder toolTip, PdfFont font);
    }
}

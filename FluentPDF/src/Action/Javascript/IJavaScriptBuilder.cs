using FluentPDF.Common;
using System.Collections.Generic;
using System.Text;

namespace FluentPDF.Action.Javascript 
{
    /// <summary>
    /// All the javascript commands should be added here.
    /// </summary>
    public interface IJavaScriptBuilder<out TBuilder> : IBuilder<TBuilder> 
    {
        /// <summary>
        /// Add optional layers to the javascript to turn them on/off if they exist.
        /// </summary>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> AddPageLayers();

        /// <summary>
        /// Adds specific text to the Action 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> Append(string text);
        
        /// <summary>
        /// Written with invariant formatting, for example 1.5 and never 1,5.
        /// </summary>
        IJavaScriptBuilder<TBuilder> Append(double value);

        IJavaScriptBuilder<TBuilder> Append(StringBuilder stringBuilder);
        
        IJavaScriptBuilder<TBuilder> AppendLine();

        /// <summary>
        /// The newline is written before the text.
        /// </summary>
        IJavaScriptBuilder<TBuilder> AppendLine(string text);
        
        IJavaScriptBuilder<TBuilder> AppendLine(double value);
        
        IJavaScriptBuilder<TBuilder> AppendLine(StringBuilder text);

        /// <summary>
        /// Adds javascript to check if the current page contains any of the layers
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> IsAnyOn(IEnumerable<string> layerNames);

        /// <summary>
        /// Adds javascript to check if the current page contains any of the layers.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> IsAnyOff(IEnumerable<string> layerNames);

        /// <summary>
        /// Adds javascript to check if the current page contains all the layers.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> IsAllOn(IEnumerable<string> layerNames);

        /// <summary>
        /// Adds javascript to check if the current page contains all the layers.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> IsAllOff(IEnumerable<string> layerNames);
        
        /// <summary>
        /// Adds javascript to toggle this layer on this page.
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> Toggle(string layerName);

        /// <summary>
        /// Adds javascript to toggle these layers on this page.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> Toggle(IEnumerable<string> layerNames);
        
        /// <summary>
        /// Adds javascript to turn this layer on this page.
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> On(string layerName);

        /// <summary>
        /// Adds javascript to turn these layers on this page.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> On(IEnumerable<string> layerNames);
        
        /// <summary>
        /// Adds javascript to turn this layer off this page.
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> Off(string layerName);

        /// <summary>
        /// Adds javascript to turn these layers off this page.
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> Off(IEnumerable<string> layerNames);

        /// <summary>
        /// Adds a Javascript array based on the page layers
        /// All the LayerNames are translated into indices. If some of the layers are not on the page, the indices will be skipped.
        /// I.E. [1,3]
        /// </summary>
        /// <param name="layerNames"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> AppendArray(IEnumerable<string> layerNames);

        /// <summary>
        /// Adds the layer index based on the page layers. I.E. the name "Layer1" can return as "1".
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        IJavaScriptBuilder<TBuilder> AppendLayerIndexOnThisPage(string layerName);
    }
}

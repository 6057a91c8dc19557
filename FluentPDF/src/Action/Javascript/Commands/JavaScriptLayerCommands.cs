/*
 * Produces one layer-state JavaScript statement. A setter chooses the layer names and a template
 * from the open-action settings, and GetCommand later fills that template with the names' index
 * array and the page-layer variable name. Setters only store state, so the last setter called
 * wins. Layer names are resolved when GetCommand runs, not when the setter runs.
 */
using FluentPDF.Layer;
using FluentPDF.Settings.Javascript;
using System;
using System.Collections.Generic;

namespace FluentPDF.Action.Javascript.Commands
{
    internal class JavaScriptLayerCommands : IJavaScriptCommand
    {
        private IEnumerable<string> layerNames = new List<string>();

        private readonly IJavaScriptOpenActionSettings javaScriptCommands;
        private readonly string variableNameForLayersOnPage;
        private readonly LayerService layerService;

        /// <summary>
        /// Template chosen by the last setter; its arguments are the index array text and the
        /// variable name. It stays null until a setter runs, so GetCommand needs a setter call
        /// first or the delegate call throws.
        /// </summary>
        private Func<string, string, string> method;

        public JavaScriptLayerCommands(LayerService layerService, IJavaScriptOpenActionSettings javaScriptCommands, string variableNameForLayersOnPage)
        {
            this.layerService = layerService;
            this.javaScriptCommands = javaScriptCommands;
            this.variableNameForLayersOnPage = variableNameForLayersOnPage;
        }

        public void IsAnyOn(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAnyOn;
        }

        public void IsAnyOff(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAnyOff;
        }

        public void IsAllOn(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAllOn;
        }

        public void IsAllOff(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAllOff;
        }

        public void Toggle(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetToggle;
        }

        public void On(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetOn;
        }

        public void Off(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetOff;
        }

        public string GetCommand()
        {
            // For example, names A and B with indices 2 and 5 pass "[2,5]" and the stored variable
            // name, such as "l", to the chosen template.
            return method(new JavaScriptLayerArrayCommand(layerService, layerNames).GetLayerIndexArray(), variableNameForLayersOnPage);
        }
    }
}

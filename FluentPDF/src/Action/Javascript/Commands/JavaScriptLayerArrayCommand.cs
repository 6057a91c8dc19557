/*
 * Turns a list of layer reference names into a JavaScript array literal of layer indices. Each
 * name is resolved through a JavaScriptLayerIndexCommand against the layer service, and unresolved
 * names are dropped.
 */
using FluentPDF.Layer;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Action.Javascript.Commands
{
    internal class JavaScriptLayerArrayCommand : IJavaScriptCommand
    {
        private readonly LayerService layerService;
        private readonly IEnumerable<string> layerNames;

        public JavaScriptLayerArrayCommand(LayerService layerService, IEnumerable<string> layerNames)
        {
            this.layerService = layerService;
            this.layerNames = layerNames;
        }

        public string GetCommand()
        {
            return GetLayerIndexArray();
        }

        public bool LayerPageArrayUsed()
        {
            return false;
        }

        public string GetLayerIndexArray()
        {
            // Any index below zero is filtered out, including the -1 given for an unknown name.
            // For example, names A, missing, B with indices 1 and 3 give "[1,3]", and an empty or
            // all-unknown list gives "[]".
            var layerIndexList = layerNames
                .Select(layerName => new JavaScriptLayerIndexCommand(layerService, layerName).GetLayerIndex())
                .Where(index => -1 < index)
                .ToList();

            return "[" + string.Join( ",", layerIndexList )+ "]";
        }
    }
}

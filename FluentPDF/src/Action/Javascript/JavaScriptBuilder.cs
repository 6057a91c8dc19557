/*
 * Collects JavaScript fragments in call order as command objects and joins them into one script on
 * request. Plain appends store text directly. Layer calls store commands that resolve layer names
 * through the layer service only when the script is generated. Layer calls also set a flag that
 * makes the script start with a declaration of variable l holding the page's layers. Build hands
 * back the parent builder so the fluent chain continues, and the script text is read through
 * GetJavaScriptCommandString.
 */
using FluentPDF.Action.Javascript.Commands;
using FluentPDF.File;
using FluentPDF.Layer;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace FluentPDF.Action.Javascript
{
    internal class JavaScriptBuilder<TBuilder> : IJavaScriptBuilder<TBuilder>
    {
        /// <summary>
        /// Set by every layer-related call and by AddPageLayers; once true, the generated script
        /// begins with the page-layers declaration. Nothing in this class resets it.
        /// </summary>
        private bool addLayers;
        private readonly TBuilder builder;
        private readonly LayerService layerService;
        private readonly Settings.Javascript.IJavaScriptOpenActionSettings javaScriptCommands;

        /// <summary>
        /// Output order equals the order of the fluent calls, because CreateCommands concatenates
        /// these in list order.
        /// </summary>
        private readonly IList<IJavaScriptCommand> commands = new List<IJavaScriptCommand>();

        public JavaScriptBuilder(TBuilder builder, LayerService layerService, IPdfBuilder pdfBuilder)
        {
            this.builder = builder;
            this.layerService = layerService;
            this.javaScriptCommands = pdfBuilder.Settings.JavaScriptCommands;
        }

        /// <summary>
        /// Commands are rendered first, and layer indices are looked up at that point. For example,
        /// after On("A") the result is "var l=", then the settings' page-layer expression, then the
        /// settings' on-template output. No separator is inserted here, so any terminator must come
        /// from the settings text.
        /// </summary>
        internal string GetJavaScriptCommandString()
        {
            var stringBuilder = new StringBuilder();
            var javaScript = CreateCommands();
            if (addLayers)
            {
                stringBuilder.Append("var l=" + javaScriptCommands.GetLayersOnPage());
            }

            return stringBuilder.Append(javaScript).ToString();
        }

        public TBuilder Build()
        {
            return builder;
        }

        public IJavaScriptBuilder<TBuilder> AddPageLayers()
        {
            // The returned text is discarded; only the flag set next affects the output.
            javaScriptCommands.GetLayersOnPage();
            addLayers = true;
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Append(string text)
        {
            commands.Add(new JavaScriptTextCommand(text));
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Append(double value)
        {
            // Invariant culture keeps the decimal point a dot in every locale, so 1.5 becomes
            // "1.5".
            return Append(value.ToString(CultureInfo.InvariantCulture));
        }

        public IJavaScriptBuilder<TBuilder> Append(StringBuilder inputStringBuilder)
        {
            return Append(inputStringBuilder.ToString());
        }

        public IJavaScriptBuilder<TBuilder> AppendLine()
        {
            // Uses the platform newline, so the separator is "\r\n" on Windows and "\n" elsewhere.
            return Append(System.Environment.NewLine);
        }

        public IJavaScriptBuilder<TBuilder> AppendLine(string text)
        {
            // The newline goes before the text: AppendLine("x") adds a line break and then "x".
            Append(System.Environment.NewLine);
            return Append(text);
        }

        public IJavaScriptBuilder<TBuilder> AppendLine(double value)
        {
            Append(System.Environment.NewLine);
            return Append(value);
        }
        
        public IJavaScriptBuilder<TBuilder> AppendLine(StringBuilder text)
        {
            Append(System.Environment.NewLine);
            return Append(text);
        }

        public IJavaScriptBuilder<TBuilder> IsAnyOn(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAnyOn(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAnyOff(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAnyOff(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAllOn(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAllOn(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAllOff(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAllOff(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Toggle(string layerName)
        {
            AddLayerCommand().Toggle(new List<string>() {layerName});
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Toggle(IEnumerable<string> layerNames)
        {
            AddLayerCommand().Toggle(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> On(string layerName)
        {
            AddLayerCommand().On(new List<string>() { layerName });
            return this;
        }

        public IJavaScriptBuilder<TBuilder> On(IEnumerable<string> layerNames)
        {
            AddLayerCommand().On(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Off(string layerName)
        {
            AddLayerCommand().Off(new List<string>() { layerName });
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Off(IEnumerable<string> layerNames)
        {
            AddLayerCommand().Off(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> AppendArray(IEnumerable<string> layerNames)
        {
            // Unlike the layer statements, this stores the bare index array, such as "[1,3]", for
            // use inside the caller's own script text.
            var layerArrayCommand = new JavaScriptLayerArrayCommand(layerService, layerNames);
            commands.Add(layerArrayCommand);
            addLayers = true;
            return this;
        }

        public IJavaScriptBuilder<TBuilder> AppendLayerIndexOnThisPage(string layerName)
        {
            // Emits the raw index number, or -1 when the name resolves to no layer.
            var layerArrayCommand = new JavaScriptLayerIndexCommand(layerService, layerName);
            commands.Add(layerArrayCommand);
            addLayers = true;
            return this;
        }

        private string CreateCommands()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var javaScriptCommand in commands)
            {
                stringBuilder.Append(javaScriptCommand.GetCommand());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Each layer call registers its own command instance, so On("A").Off("B") yields two
        /// statements in that order. The variable name "l" matches the declaration written in
        /// GetJavaScriptCommandString.
        /// </summary>
        private JavaScriptLayerCommands AddLayerCommand()
        {
            addLayers = true;
            var javaScriptLayerCommands = new JavaScriptLayerCommands(layerService, javaScriptCommands, "l");
            commands.Add(javaScriptLayerCommands);
            return javaScriptLayerCommands;
        }
    }
}

/*
 * Collects JavaScript that the PDF runs when it opens, used to switch optional content layers.
 * Each Get method returns a call expression as text for use in other scripts and sets a flag.
 * AddCatalog then appends a helper function definition for each flag that was set and installs the
 * whole buffer as the catalog's open action. GraphCommands adds one more function, Q, built from
 * these same calls. Calls that embed helpers must happen before AddCatalog, or their helper is
 * never defined.
 */
using System.Text;
using FluentPDF.File;
using iText.Kernel.Pdf.Action;

namespace FluentPDF.Settings.Javascript
{
    internal class JavaScriptOpenActionSettings: IJavaScriptOpenActionSettings
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Holds script text in the order it was added. OtherOpening and AddCatalog both append
        /// without separators, so each appended piece must be complete JavaScript.
        /// </summary>
        private readonly StringBuilder userDefinedMethods = new StringBuilder();
        private bool layersOnPage;
        private bool anyOn;
        private bool anyOff;
        private bool allOn;
        private bool allOff;
        private bool toggle;
        private bool on;
        private bool off;

        public JavaScriptOpenActionSettings(
            IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void OtherOpening(string javaScriptMethodOnOpen)
        {
            userDefinedMethods.Append(javaScriptMethodOnOpen);
        }

        /// <summary>
        /// The returned call builds the current page's layer array; the helper functions take such
        /// an array as their second argument, l.
        /// </summary>
        public string GetLayersOnPage()
        {
            layersOnPage = true;
            return "L();";
        }
        /// <summary>
        /// Arguments are inserted as raw JavaScript, not quoted: GetIsAnyOn("[1,2]", "x") gives
        /// Any([1,2],x).
        /// </summary>
        public string GetIsAnyOn(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            anyOn = true;
            return "Any("+layerIndexArray+","+variableNameForLayersOnPage+")";
        }
        public string GetIsAnyOff(
            string layerIndexArray, string variableNameForLayersOnPage)
        {
            anyOff = true;
            return
                "Any0("
                + layerIndexArray
                + ","+variableNameForLayersOnPage+")";
        }
        public string GetIsAllOn(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            allOn = true;
            return "All("+layerIndexArray+","+variableNameForLayersOnPage+")";
        }
        public string GetIsAllOff(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            allOff = true;
            return
                "All0("
                + layerIndexArray
                + "," + variableNameForLayersOnPage + ")";
                
        }
        public string GetToggle(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            toggle = true;
            return
                "T("
                + layerIndexArray
                + ","+variableNameForLayersOnPage+")";
        }
        public string GetOn(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            on = true;
            return
                "On("
                + layerIndexArray
                + "," + variableNameForLayersOnPage + ")";
        }
        public string GetOff(
            string layerIndexArray,
            string variableNameForLayersOnPage)
        {
            off = true;
            return
                "Off("
                + layerIndexArray
                + "," + variableNameForLayersOnPage + ")";
        }
        internal void AddCatalog()
        {
            // Runs first because it calls Get methods, and their flags decide which helper
            // definitions the checks below append.
            GraphCommands();
            if (layersOnPage)
            {
                // L collects the page's layers whose names begin with the two characters '~ and
                // stores each at the index parsed from the rest of its name, so a layer named '~3
                // lands in A[3]. Slots with no such layer stay undefined.
                userDefinedMethods
                    .Append("function L(){")
                    .Append(
                        "var a=this.getOCGs(this.pageNum);")
                    .Append(
                        "var l=a.length;")
                    .Append(
                        "var A=new Array(l);")
                    .Append(
                        "for(var i=0;i<l;i++){")
                    .Append(
                        "if(a[i].name.substring(0,2)==\"'~\"){")
                    .Append(
                        "A[parseInt(a[i].name.slice(2))]=a[i];")
                    .Append(
                        "}")
                    .Append(
                        "}")
                    .Append(
                        "return A;")
                    .Append(
                        "}");
            }

            // Any is true when at least one listed layer is on; Any0 below is true when at least
            // one is off.
            if (anyOn)
            {
                userDefinedMethods.Append( "function Any(nu,l){");
                userDefinedMethods.Append( "for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append( "if(l[nu[i]].state){");
                userDefinedMethods.Append( "return true;}");
                userDefinedMethods.Append( "}");
                userDefinedMethods.Append( "return false;}");
            }

            if (anyOff)
            {
                userDefinedMethods.Append("function Any0(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("if(!l[nu[i]].state){");
                userDefinedMethods.Append("return true;");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("return false;}");
            }

            // All and All0 mirror Any and Any0: each returns false as soon as one listed layer is
            // off (All) or on (All0), and true otherwise, including for an empty index list.
            if (allOn)
            {
                userDefinedMethods.Append("function All(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("if(!l[nu[i]].state){");
                userDefinedMethods.Append("return false;");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("return true;}");
            }

            if (allOff)
            {
                userDefinedMethods.Append("function All0(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("if(l[nu[i]].state){");
                userDefinedMethods.Append("return false;");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("return true;}");
            }

            // T, On and Off change the state of every listed layer: T flips it, On sets it on and
            // Off sets it off.
            if (toggle)
            {
                userDefinedMethods.Append("function T(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("l[nu[i]].state=!(l[nu[i]].state);");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
            }

            if (on)
            {
                userDefinedMethods.Append("function On(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("l[nu[i]].state=true;");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
            }
            if (off)
            {
                userDefinedMethods.Append("function Off(nu,l){");
                userDefinedMethods.Append("for(var i=0;i<nu.length;i++){");
                userDefinedMethods.Append("l[nu[i]].state=false;");
                userDefinedMethods.Append("}");
                userDefinedMethods.Append("}");
            }
            // The open action is set only when some script was collected; a second call to
            // AddCatalog would append the helpers again.
            if (0 < userDefinedMethods.Length)
            {
                pdfBuilder.Document.GetPdfDocument().GetCatalog()
                    .SetOpenAction(
                        PdfAction.CreateJavaScript(userDefinedMethods.ToString()));
            }
        }

        /// <summary>
        /// Q(l,a,b) steps through the rules in a. Rule i turns layer a[i][3] on when any layer of
        /// a[i][0] and any of a[i][1] are on and all of a[i][2] are off, and turns it off
        /// otherwise. Afterwards, if every layer in b is off, it turns on b[0].
        /// </summary>
        private void GraphCommands()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("function Q(l,a,b){");
            sb.Append("for(var i=0;i<a.length;i++){");
            sb.Append("if(");
            sb.Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAnyOn("a[i][0]", "l"));
            sb.Append("&&");
            sb.Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAnyOn("a[i][1]", "l"));
            sb.Append("&&");
            sb.Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAllOff("a[i][2]", "l"));
            sb.Append("){");
            // The single index is wrapped in brackets so On and Off, which loop over an array,
            // receive a one-element list.
            sb.Append(pdfBuilder.Settings.JavaScriptCommands.GetOn("[a[i][3]]", "l"));
            sb.Append("}else{");
            sb.Append(pdfBuilder.Settings.JavaScriptCommands.GetOff("[a[i][3]]", "l"));
            sb.Append("}}if(");
            // These two calls go to this instance directly, while the ones above go through the
            // builder's settings.
            sb.Append(GetIsAllOff("b", "l"));
            sb.Append("){");
            sb.Append(GetOn("[b[0]]", "l"));
            sb.Append("}}");
            pdfBuilder.Settings.JavaScriptCommands.OtherOpening(sb.ToString());
        }
    }
}

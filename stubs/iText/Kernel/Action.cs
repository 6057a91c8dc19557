// Stands in for iText 7 (not served here): actions (go-to, URI, JavaScript, layer state).
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using SharpAction = iTextSharp.text.pdf.PdfAction;

namespace iText.Kernel.Pdf.Action
{
    /// <summary>An action run by a link, an outline or the document's opening.</summary>
    public class PdfAction
    {
        internal readonly SharpAction Action;

        private PdfAction(SharpAction action)
        {
            Action = action;
        }

        /// <summary>Goes to the named destination.</summary>
        public static PdfAction CreateGoTo(string destination)
        {
            return new PdfAction(SharpAction.GotoLocalPage(destination, false));
        }

        public static PdfAction CreateURI(string uri)
        {
            return new PdfAction(new SharpAction(uri));
        }

        public static PdfAction CreateJavaScript(string javaScript)
        {
            var action = new SharpAction();
            action.Put(iTextSharp.text.pdf.PdfName.S, iTextSharp.text.pdf.PdfName.Javascript);
            action.Put(iTextSharp.text.pdf.PdfName.Js, new PdfString(javaScript, iTextSharp.text.pdf.PdfObject.TEXT_UNICODE));
            return new PdfAction(action);
        }

        /// <summary>Sets layers on, off or toggles them, in the order of the states.</summary>
        public static PdfAction CreateSetOcgState(List<PdfActionOcgState> states)
        {
            var state = new List<object>();
            foreach (var ocgState in states.Where(s => s.Layers.Count > 0))
            {
                state.Add(ocgState.State.Name);
                state.AddRange(ocgState.Layers.Select(layer => layer.Owner));
            }

            return new PdfAction(SharpAction.SetOcGstate(state, false));
        }
    }

    /// <summary>One state (ON, OFF, Toggle) and the layers it applies to.</summary>
    public class PdfActionOcgState
    {
        internal readonly iText.Kernel.Pdf.PdfName State;
        internal readonly List<iText.Kernel.Pdf.PdfDictionary> Layers;

        public PdfActionOcgState(iText.Kernel.Pdf.PdfName state, List<iText.Kernel.Pdf.PdfDictionary> ocgs)
        {
            State = state;
            Layers = ocgs;
        }
    }
}

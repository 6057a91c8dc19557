// Stands in for iText 7 (not served here): page events of a document.
using iText.Kernel.Pdf;

namespace iText.Kernel.Events
{
    public class Event
    {
    }

    /// <summary>A page was started (when added).</summary>
    public class PdfDocumentEvent : Event
    {
        public const string START_PAGE = "StartPdfPage";

        private readonly PdfPage page;

        internal PdfDocumentEvent(PdfPage page)
        {
            this.page = page;
        }

        public PdfDocument GetDocument() => page.GetDocument();

        public PdfPage GetPage() => page;
    }

    public interface IEventHandler
    {
        void HandleEvent(Event currentEvent);
    }
}

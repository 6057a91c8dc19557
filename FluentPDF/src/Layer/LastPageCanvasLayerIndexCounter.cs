using iText.Kernel.Pdf;

namespace FluentPDF.Layer
{
    internal class LastPageCanvasLayerIndexCounter
    {
        public LastPageCanvasLayerIndexCounter(PdfDocument pdfDocument)
        {
            this.pdfDocument = pdfDocument;
        }

        public int GetLayerIndex()
        {
            var numberOfPages = pdfDocument.GetNumberOfPages();
            var newIndexCounter = pageNumber == numberOfPages ? layerIndexCounter : -1;
            pageNumber = numberOfPages;
            layerIndexCounter = newIndexCounter;
            layerIndexCounter += 1;
            return layerIndexCounter;
        }

        private readonly PdfDocument pdfDocument;
        private int layerIndexCounter;
        private int pageNumber;
    }
}

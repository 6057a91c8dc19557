/*
 * Central builder that owns the PdfWriter and PdfDocument for one output file and exposes Add, Get
 * and Set sub-builders. Path() must run first: it opens the file, creates settings and resets
 * static state held in Conversion, ToolTips, Fonts and Images. Document is assigned from outside.
 * Close() builds pending tooltips, closes settings and the document, can open the file, and clears
 * Document.
 */
using System.Diagnostics;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File.Add;
using FluentPDF.File.Get;
using FluentPDF.File.Set;
using FluentPDF.Images;
using FluentPDF.Layer;
using FluentPDF.Settings;
using iText.Kernel.Pdf;
using iText.Layout;

namespace FluentPDF.File
{
    public class iTextBuilder : IPdfBuilder
    {
        #region properties
        public PdfWriter Writer { get; private set; }
        public PdfDocument PdfDocument { get; private set; }
        /// <summary>
        /// Read by HeaderBuilder, PdfGetBuilder and PdfSetBuilder; it is null after Close(), which
        /// PdfGetBuilder.IsClosed relies on.
        /// </summary>
        public DocumentActionAdd Document { get; set; }
        public ISettings Settings { get { return settings; } }

        public IBuilderFacade Add { get; private set; }
        public IPdfGetBuilder Get { get; private set; }

        public IPdfSetBuilder Set { get; private set; }

        internal string PdfPath;

        private readonly IOpenAfterPrintSettings openAfterPrintSettings;
        private Settings.Settings settings;

        internal HeaderBuilder HeaderBuilder { get; set; }

        private BuilderFacade builderFacade;

        #endregion properties

        #region constructor

        public iTextBuilder(IOpenAfterPrintSettings openAfterPrintSettings)
        {
            this.openAfterPrintSettings = openAfterPrintSettings;
        }
        #endregion constructor

        #region methodsè

        public IPdfBuilder Path(string path)
        {
            PdfITextLicense.SetLicense();

            this.PdfPath = path;
            Writer = new PdfWriter(PdfPath);

            this.PdfDocument = new PdfDocument(Writer);

            this.settings = new Settings.Settings(this);

            // These resets clear static data left by a previous document before any builder for
            // this one is created.
            Conversion.LastPageCanvasLayerIndexCounter = new LastPageCanvasLayerIndexCounter(this.PdfDocument);
            ToolTips.ResetToolTips();
            FluentPDF.Common.Fonts.AddFontsToDocument();
            Images.Images.Reset();

            // Kept as the concrete type so ContinueCanvas can reach it.
            this.builderFacade = new BuilderFacade(this);
            Add = this.builderFacade;
            Get = new PdfGetBuilder(this);
            Set = new PdfSetBuilder(this);

            return this;
        }

        public void Close()
        {
            // Tooltips are built into the still-open document, so this has to come before
            // Document.Close.
            foreach (ToolTip toolTip in ToolTips.GetToolTips())
            {
                toolTip.BuildToolTip(this.Document);
            }

            ToolTips.ResetToolTips();

            this.settings.Close();

            this.Document.Close();

            if (openAfterPrintSettings.OpenPdfAfterClose())
            {
                Process.Start(this.PdfPath);
            }

            this.Document = null;
        }

        public ICanvasBuilderFacade ContinueCanvas()
        {
            return this.builderFacade.ContinueCanvas();
        }

        /// <summary>
        /// Same tooltip flush as Close(), but the document stays open.
        /// </summary>
        public void FlushToolTips()
        {
            foreach (ToolTip toolTip in ToolTips.GetToolTips())
            {
                toolTip.BuildToolTip(this.Document);
            }

            ToolTips.ResetToolTips();
        }

        #endregion methods
    }

}

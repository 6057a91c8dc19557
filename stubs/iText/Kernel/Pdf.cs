// Stands in for iText 7 (not served here): the PDF document and its pages. Pages are kept open
// until Close, each as form xobjects (its content streams) of the iTextSharp writer, so content,
// annotations and destinations can be added to any page; Close writes them out in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;
using SharpDocument = iTextSharp.text.Document;
using SharpWriter = iTextSharp.text.pdf.PdfWriter;
using PdfDestination = iTextSharp.text.pdf.PdfDestination;
using PdfTemplate = iTextSharp.text.pdf.PdfTemplate;

namespace iText.Kernel.Pdf
{
    /// <summary>Where the PDF is written.</summary>
    public class PdfWriter
    {
        internal readonly Stream Stream;

        public PdfWriter(string filename) : this(new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
        {
        }

        public PdfWriter(Stream stream)
        {
            Stream = stream;
        }
    }

    /// <summary>The document: its pages, layers, outlines, open action and page events.</summary>
    public class PdfDocument
    {
        internal readonly SharpDocument Doc = new SharpDocument();
        internal readonly SharpWriter Writer;
        internal PageSize DefaultPageSize = PageSize.A4;
        internal iText.Layout.Document LayoutDocument;
        private readonly List<PdfPage> pages = new List<PdfPage>();
        private readonly Dictionary<string, List<IEventHandler>> handlers = new Dictionary<string, List<IEventHandler>>();
        private PdfOutline outlines;
        private bool closed;

        public PdfDocument(PdfWriter writer)
        {
            Writer = SharpWriter.GetInstance(Doc, writer.Stream);
            Doc.Open();
        }

        public PdfPage AddNewPage()
        {
            // Once pages exist, a new page copies the last page's size, so only the first page
            // takes DefaultPageSize; iText 7's AddNewPage() gives every page added this way the
            // document's default page size.
            return AddNewPage(pages.Count > 0 ? new PageSize(pages.Last().GetPageSize()) : DefaultPageSize);
        }

        /// <summary>Adds a page at the end and raises the start-page event for it.</summary>
        public PdfPage AddNewPage(PageSize pageSize)
        {
            var page = new PdfPage(this, pageSize);
            pages.Add(page);
            Dispatch(PdfDocumentEvent.START_PAGE, page);
            return page;
        }

        /// <summary>The last page; a layout document on this PDF starts its first page when none exists yet.</summary>
        public PdfPage GetLastPage()
        {
            if (pages.Count == 0)
            {
                LayoutDocument?.GetRenderer().EnsurePage();
            }

            return pages.LastOrDefault();
        }

        public PdfPage GetPage(int pageNumber) => pages[pageNumber - 1];

        public int GetNumberOfPages() => pages.Count;

        public int GetPageNumber(PdfPage page) => pages.IndexOf(page) + 1;

        public bool IsClosed() => closed;

        public PdfOutline GetOutlines(bool updateOutlines)
        {
            // updateOutlines is ignored and the same root is returned on every call, while in
            // iText 7 true makes the document read its outline tree again.
            return outlines ??= new PdfOutline(Writer.RootOutline);
        }

        public PdfCatalog GetCatalog() => new PdfCatalog(this);

        public void AddEventHandler(string type, IEventHandler handler)
        {
            if (!handlers.TryGetValue(type, out var list))
            {
                handlers[type] = list = new List<IEventHandler>();
            }

            list.Add(handler);
        }

        private void Dispatch(string type, PdfPage page)
        {
            if (handlers.TryGetValue(type, out var list))
            {
                foreach (var handler in list.ToList())
                {
                    handler.HandleEvent(new PdfDocumentEvent(page));
                }
            }
        }

        /// <summary>Writes the pages and closes the file.</summary>
        public void Close()
        {
            if (closed)
            {
                return;
            }

            // A document with no pages gets one blank page here, whereas iText 7 throws a
            // PdfException on closing a document without pages.
            if (pages.Count == 0)
            {
                AddNewPage();
            }

            closed = true;
            foreach (var page in pages)
            {
                page.WriteTo(this);
            }

            Doc.Close();
        }
    }

    /// <summary>A page: its size, its content streams, annotations and named destinations.</summary>
    public class PdfPage
    {
        private readonly PdfDocument document;
        private readonly PageSize size;
        private readonly List<PdfTemplate> streams = new List<PdfTemplate>();
        private readonly List<iTextSharp.text.pdf.PdfAnnotation> annotations = new List<iTextSharp.text.pdf.PdfAnnotation>();
        private readonly List<KeyValuePair<string, float[]>> destinations = new List<KeyValuePair<string, float[]>>();

        internal PdfPage(PdfDocument document, PageSize size)
        {
            this.document = document;
            this.size = size;
            NewStream();
        }

        public Rectangle GetPageSize() => new Rectangle(size);

        public PdfDocument GetDocument() => document;

        public PdfPage AddAnnotation(PdfAnnotation annotation)
        {
            annotations.Add(annotation.ToSharp(document.Writer));
            return this;
        }

        public PdfStream GetLastContentStream() => new PdfStream(streams.Last());

        /// <summary>
        /// Each call returns a new, empty PdfResources that holds nothing of the page; iText 7
        /// returns the page's own resource dictionary.
        /// </summary>
        public PdfResources GetResources() => new PdfResources();

        /// <summary>A new content stream drawn after all earlier ones, as a new canvas on the page gets.</summary>
        internal PdfTemplate NewStream()
        {
            var stream = PdfTemplate.CreateTemplate(document.Writer, size.GetWidth(), size.GetHeight());
            streams.Add(stream);
            return stream;
        }

        /// <summary>The first stream, which the layout flow draws into.</summary>
        internal PdfTemplate LayoutStream => streams[0];

        internal void AddDestination(string name, float x, float y)
        {
            destinations.Add(new KeyValuePair<string, float[]>(name, new[] { x, y }));
        }

        internal void WriteTo(PdfDocument pdf)
        {
            pdf.Doc.SetPageSize(new iTextSharp.text.Rectangle(size.GetWidth(), size.GetHeight()));
            pdf.Doc.NewPage();
            var content = pdf.Writer.DirectContent;
            foreach (var stream in streams)
            {
                content.AddTemplate(stream, 0, 0);
            }

            foreach (var destination in destinations)
            {
                content.LocalDestination(destination.Key,
                    new PdfDestination(PdfDestination.XYZ, destination.Value[0], destination.Value[1], 0));
            }

            foreach (var annotation in annotations)
            {
                pdf.Writer.AddAnnotation(annotation);
            }
        }
    }

    /// <summary>A content stream of a page.</summary>
    public class PdfStream
    {
        internal readonly PdfTemplate Template;

        internal PdfStream(PdfTemplate template)
        {
            Template = template;
        }
    }

    /// <summary>The resources of a page; the backend keeps them with each stream.</summary>
    public class PdfResources
    {
    }

    public class PdfCatalog
    {
        private readonly PdfDocument document;

        internal PdfCatalog(PdfDocument document)
        {
            this.document = document;
        }

        public PdfCatalog SetOpenAction(PdfAction action)
        {
            document.Writer.SetOpenAction(action.Action);
            return this;
        }
    }

    /// <summary>A bookmark in the outline tree.</summary>
    public class PdfOutline
    {
        private readonly iTextSharp.text.pdf.PdfOutline outline;

        internal PdfOutline(iTextSharp.text.pdf.PdfOutline outline)
        {
            this.outline = outline;
        }

        public PdfOutline AddOutline(string title)
        {
            return new PdfOutline(new iTextSharp.text.pdf.PdfOutline(outline, (iTextSharp.text.pdf.PdfAction)null, title, true));
        }

        public void SetTitle(string title)
        {
            outline.Title = title;
        }

        public void SetOpen(bool open)
        {
            outline.Open = open;
        }

        public void AddAction(PdfAction action)
        {
            outline.Put(iTextSharp.text.pdf.PdfName.A, action.Action);
        }
    }

    /// <summary>A PDF name.</summary>
    public class PdfName : PdfObject
    {
        public static readonly PdfName AllOn = new PdfName(new iTextSharp.text.pdf.PdfName("AllOn"));
        public static readonly PdfName AnyOn = new PdfName(new iTextSharp.text.pdf.PdfName("AnyOn"));
        public static readonly PdfName AllOff = new PdfName(new iTextSharp.text.pdf.PdfName("AllOff"));
        public static readonly PdfName AnyOff = new PdfName(new iTextSharp.text.pdf.PdfName("AnyOff"));
        public static readonly PdfName And = new PdfName(new iTextSharp.text.pdf.PdfName("And"));
        public static readonly PdfName Or = new PdfName(new iTextSharp.text.pdf.PdfName("Or"));
        public static readonly PdfName Not = new PdfName(new iTextSharp.text.pdf.PdfName("Not"));
        public static readonly PdfName ON = new PdfName(iTextSharp.text.pdf.PdfName.On);
        public static readonly PdfName OFF = new PdfName(iTextSharp.text.pdf.PdfName.OFF);
        public static readonly PdfName Toggle = new PdfName(iTextSharp.text.pdf.PdfName.Toggle);

        internal readonly iTextSharp.text.pdf.PdfName Name;

        internal PdfName(iTextSharp.text.pdf.PdfName name) : base(name)
        {
            Name = name;
        }
    }

    /// <summary>A PDF object as the backend holds it.</summary>
    public class PdfObject
    {
        internal readonly iTextSharp.text.pdf.PdfObject Value;

        internal PdfObject(iTextSharp.text.pdf.PdfObject value)
        {
            Value = value;
        }
    }

    /// <summary>A PDF dictionary, such as a layer's.</summary>
    public class PdfDictionary : PdfObject
    {
        internal readonly object Owner;

        internal PdfDictionary(iTextSharp.text.pdf.PdfDictionary value, object owner) : base(value)
        {
            Owner = owner;
        }
    }

    /// <summary>A PDF array of numbers.</summary>
    public class PdfArray : PdfObject
    {
        internal readonly float[] Numbers;

        public PdfArray(int[] values) : this(values.Select(v => (float)v).ToArray())
        {
        }

        public PdfArray(float[] values) : base(new iTextSharp.text.pdf.PdfArray(values))
        {
            Numbers = values;
        }

        /// <summary>The rectangle as [left bottom right top].</summary>
        public PdfArray(Rectangle rectangle)
            : this(new[] { rectangle.GetLeft(), rectangle.GetBottom(), rectangle.GetRight(), rectangle.GetTop() })
        {
        }
    }
}

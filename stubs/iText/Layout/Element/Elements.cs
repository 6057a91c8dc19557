// Stands in for iText 7 (not served here): paragraphs, text, images, area breaks and cells.
using System.Collections.Generic;
using iText.IO.Image;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Properties;

namespace iText.Layout.Element
{
    /// <summary>A block of text runs (and inline images), wrapped to the width it is laid out in.</summary>
    public class Paragraph : AbstractElement<Paragraph>, IBlockElement
    {
        internal readonly List<IElement> Children = new List<IElement>();

        public Paragraph()
        {
        }

        public Paragraph(string text)
        {
            Children.Add(new Text(text));
        }

        public Paragraph Add(IBlockElement element)
        {
            Children.Add(element);
            return this;
        }

        /// <summary>Line height as a multiple of the font size.</summary>
        public Paragraph SetMultipliedLeading(float leading)
        {
            MultipliedLeading = leading;
            return this;
        }
    }

    /// <summary>A run of text in one style.</summary>
    public class Text : AbstractElement<Text>
    {
        internal readonly string Content;

        public Text(string text)
        {
            Content = text ?? string.Empty;
        }
    }

    /// <summary>A raster image or a form xobject, scaled and rotated.</summary>
    public class Image : AbstractElement<Image>, IBlockElement
    {
        internal readonly ImageData Data;
        internal readonly PdfFormXObject XObject;
        internal float? FitWidth;
        internal float? FitHeight;
        internal double Rotation;

        public Image(ImageData data)
        {
            Data = data;
        }

        public Image(PdfFormXObject xObject)
        {
            XObject = xObject;
        }

        public Image(PdfImageXObject xObject)
        {
            Data = xObject.Data;
        }

        public PdfXObject GetXObject() => XObject ?? (PdfXObject)new PdfImageXObject(Data);

        /// <summary>Scales the image, keeping its proportions, to fit inside the box.</summary>
        public Image ScaleToFit(float fitWidth, float fitHeight)
        {
            FitWidth = fitWidth;
            FitHeight = fitHeight;
            return this;
        }

        /// <summary>Rotation in radians, counter-clockwise.</summary>
        public Image SetRotationAngle(double radians)
        {
            Rotation = radians;
            return this;
        }

        public float GetImageWidth() => XObject?.GetWidth() ?? Data.Width;

        public float GetImageHeight() => XObject?.GetHeight() ?? Data.Height;

        /// <summary>The drawn size after ScaleToFit, SetWidth and SetHeight.</summary>
        internal float[] ScaledSize()
        {
            float w = GetImageWidth(), h = GetImageHeight();
            if (w <= 0 || h <= 0)
            {
                return new[] { w, h };
            }

            if (FitWidth.HasValue || FitHeight.HasValue)
            {
                var scale = System.Math.Min((FitWidth ?? float.MaxValue) / w, (FitHeight ?? float.MaxValue) / h);
                return new[] { w * scale, h * scale };
            }

            if (Width.HasValue && Height.HasValue)
            {
                return new[] { Width.Value, Height.Value };
            }

            if (Width.HasValue)
            {
                return new[] { Width.Value, h * Width.Value / w };
            }

            return Height.HasValue ? new[] { w * Height.Value / h, Height.Value } : new[] { w, h };
        }
    }

    /// <summary>Ends the current page; the next content starts on a new page of the given size.</summary>
    public class AreaBreak : AbstractElement<AreaBreak>, IBlockElement
    {
        internal readonly PageSize PageSize;

        public AreaBreak(AreaBreakType type)
        {
        }

        public AreaBreak(PageSize pageSize)
        {
            PageSize = pageSize;
        }
    }

    /// <summary>A table cell spanning rows and columns; holds block elements and images.</summary>
    public class Cell : AbstractElement<Cell>, IBlockElement
    {
        internal readonly int RowSpan;
        internal readonly int ColSpan;
        internal readonly List<IElement> Children = new List<IElement>();

        public Cell() : this(1, 1)
        {
        }

        public Cell(int rowspan, int colspan)
        {
            RowSpan = System.Math.Max(1, rowspan);
            ColSpan = System.Math.Max(1, colspan);
        }

        public Cell Add(IBlockElement element)
        {
            Children.Add(element);
            return this;
        }

        public Cell Add(Image element)
        {
            Children.Add(element);
            return this;
        }
    }
}

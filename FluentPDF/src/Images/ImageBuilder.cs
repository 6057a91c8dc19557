/*
 * Builds one iText image element through a fluent chain and turns it into a BlockElementAction
 * ready for the document. One of Path, ReadStream or ReadCanvas must come first, because the
 * margin and padding calls write straight onto the loaded image. Height, width, rotation and the
 * reference name are only stored, and Build applies them. Build sizes, rotates and names the
 * image, wraps it in a borderless cell and attaches at most one action from the Action object.
 * AddToDocumentHere runs Build, adds the result to the owning builder's document and returns that
 * builder so the outer chain can go on.
 */
using System.IO;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Borders;
using iText.Layout.Element;

namespace FluentPDF.Images
{
    internal class ImageBuilder : IImageBuilder, IImageReader
    {
        /// <summary>
        /// Owning builder; used to load images and as the target of AddToDocumentHere.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Collects an optional tooltip, internal reference or hyperlink; Build reads its flags to
        /// decide which BlockElementAction to create.
        /// </summary>
        private readonly Action<IImageBuilder> action;
        /// <summary>
        /// Null until one of the three source methods succeeds; every margin and padding setter
        /// dereferences it.
        /// </summary>
        private Image image;
        private string referenceName;
        /// <summary>
        /// Null means not set; SetImageSize treats each dimension on its own, so either, both or
        /// neither may be given.
        /// </summary>
        private double? height;
        private double? width;
        private double? rotation;

        internal ImageBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            action = new Action<IImageBuilder>(this, pdfBuilder);
        }

        public IAction<IImageBuilder> Action => action;

        public IImageBuilder Path(string path)
        {
            // A null result becomes an exception here rather than being left for a later margin,
            // padding or Build call to trip over.
            image = Images.GetImageFromPath(pdfBuilder, path);

            if (image == null)
            {
                throw new System.Exception("Image path doesn't exist");
            }

            return this;
        }

        public IImageBuilder ReadStream(System.IO.Stream stream, ImageType imageType, string nameReference)
        {
            // The name reference is passed along with the stream and image type to the same Images
            // helper; as with Path, a null result throws.
            image = Images.GetImageFromStream(pdfBuilder, stream, imageType, nameReference);

            if (image == null)
            {
                throw new System.Exception("Image path doesn't exist");
            }

            return this;
        }

        public IImageBuilder ReadCanvas(string nameReference)
        {
            // Looks up an image by name only, so no builder or stream is passed to the helper.
            image = Images.GetImageFromReference(nameReference);

            if (image == null)
            {
                throw new System.Exception("Image path doesn't exist");
            }

            return this;
        }

        public IImageBuilder ReferenceForThis(string inputReferenceName)
        {
            // Only stored here; Build turns it into a named destination on the image.
            referenceName = inputReferenceName;
            return this;
        }

        public IImageBuilder Height(double inputHeight)
        {
            // Both dimensions are multiplied by the same Conversion factor the margins and
            // paddings use, so every length given to this builder is in one unit.
            height = inputHeight * Conversion.PointToMillimeter;
            return this;
        }

        public IImageBuilder Width(double inputWidth)
        {
            width = inputWidth * Conversion.PointToMillimeter;
            return this;
        }

        public IImageBuilder SetMargin(double marginAll)
        {
            // The four sides are independent properties, so the order of these calls does not
            // matter.
            SetMarginLeft(marginAll);
            SetMarginTop(marginAll);
            SetMarginRight(marginAll);
            SetMarginBottom(marginAll);
            return this;
        }

        public IImageBuilder SetMargin(double leftRightMargin, double topBottomMargin)
        {
            SetMarginLeft(leftRightMargin);
            SetMarginRight(leftRightMargin);
            SetMarginTop(topBottomMargin);
            SetMarginBottom(topBottomMargin);
            return this;
        }

        public IImageBuilder SetMarginLeft(double marginLeft)
        {
            // The value is scaled and then narrowed to float because the iText property setters
            // take float.
            image.SetMarginLeft((float) (marginLeft * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetMarginTop(double marginTop)
        {
            image.SetMarginTop((float) (marginTop * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetMarginRight(double marginRight)
        {
            image.SetMarginRight((float) (marginRight * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetMarginBottom(double marginBottom)
        {
            image.SetMarginBottom((float) (marginBottom * Conversion.PointToMillimeter));
            return this;
        }

        public BlockElementAction Build()
        {
            // Stored settings are applied only here, so calls such as Height, Width or Rotate may
            // come in any order before Build.
            SetImageSize();

            if (rotation != null)
            {
                image.SetRotationAngle((double) rotation);
            }

            SetReferenceForThis();

            var blockElement = ConvertImageToBlockElement();

            // Without any action the plain block is returned. The checks below run in a fixed
            // order: a tooltip wins over an internal reference, which wins over a hyperlink, so
            // only one action is attached even if several were set.
            if (!action.GetHasAction())
            {
                return new BlockElementAction(blockElement);
            }

            if (action.GetHasToolTip())
            {
                // A text tooltip carries its own font; otherwise the tooltip from GetToolTip is
                // used.
                if (action.GetToolTipString() != null)
                {
                    return new BlockElementAction(blockElement, action.GetToolTipString(), action.GetToolTipStringFont(), true);
                }

                return new BlockElementAction(blockElement, action.GetToolTip(), true);
            }

            if (action.GetHasReferenceTo())
            {
                return new BlockElementAction(blockElement, action.GetReferenceTo(), true);
            }

            if (action.GetHasHyperlink())
            {
                return new BlockElementAction(blockElement, action.GetURI(), true, true);
            }

            // Reached when the action flag is set but none of the three kinds matched; the block
            // is returned without an action.
            return new BlockElementAction(blockElement);
        }

        public IImageBuilder SetPadding(double paddingAll)
        {
            SetPaddingLeft(paddingAll);
            SetPaddingTop(paddingAll);
            SetPaddingRight(paddingAll);
            SetPaddingBottom(paddingAll);
            return this;
        }

        public IImageBuilder SetPadding(double leftRightPadding, double topBottomPadding)
        {
            SetPaddingLeft(leftRightPadding);
            SetPaddingRight(leftRightPadding);
            SetPaddingTop(topBottomPadding);
            SetPaddingBottom(topBottomPadding);
            return this;
        }

        public IImageBuilder SetPaddingLeft(double paddingLeft)
        {
            image.SetPaddingLeft((float) (paddingLeft * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetPaddingTop(double paddingTop)
        {
            image.SetPaddingTop((float) (paddingTop * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetPaddingRight(double paddingRight)
        {
            image.SetPaddingRight((float) (paddingRight * Conversion.PointToMillimeter));
            return this;
        }

        public IImageBuilder SetPaddingBottom(double paddingBottom)
        {
            image.SetPaddingBottom((float) (paddingBottom * Conversion.PointToMillimeter));
            return this;
        }

        public IPdfBuilder AddToDocumentHere()
        {
            // Build runs here, so this call ends the image chain; the returned builder lets the
            // caller add the next element.
            pdfBuilder.Document.Add(Build());
            return pdfBuilder;
        }

        public IImageBuilder Rotate(double inputRotation)
        {
            rotation = inputRotation;
            return this;
        }

        private IBlockElement ConvertImageToBlockElement()
        {
            // Wrapping in a Cell with no border, margin or padding gives an IBlockElement and
            // leaves the image's own margins and padding as the only spacing.
            var cell = new Cell()
                       .SetBorder(Border.NO_BORDER)
                       .Add(image).SetMargin(0)
                       .SetPadding(0);

            return cell;
        }

        private void SetImageSize()
        {
            // ScaleToFit keeps the aspect ratio, so with both values the image fits inside that
            // box. With only one value the other bound is made very large, so only the given one
            // limits: width 50 with no height scales the image to 50 times the conversion factor
            // wide, and the height follows proportionally. If neither is set, the image keeps its
            // own size.
            if ((width != null) && (height != null))
            {
                image.ScaleToFit((float) width, (float) height);
            }
            else if ((width != null) && (height == null))
            {
                image.ScaleToFit((float) width, 100000000000000.0f);
            }

            if ((height != null) && (width == null))
            {
                image.ScaleToFit(100000000000000.0f, (float) height);
            }
        }

        private void SetReferenceForThis()
        {
            // Null or empty names are ignored, so a destination exists only if ReferenceForThis
            // was given real text.
            if (!string.IsNullOrEmpty(referenceName))
            {
                image.SetDestination(referenceName);
            }
        }
    }
}

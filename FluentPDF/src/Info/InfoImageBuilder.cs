/*
 * Produces a coloured Font Awesome icon that marks a status (approved, error, warning or
 * information) and returns it as a BlockElementAction. The icon comes from the image builder on
 * pdfBuilder.Add, and this class passes it the stored reference name and size. It then attaches
 * its own action with the same precedence ImageBuilder uses.
 */
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Info
{
    internal class InfoImageBuilder : IInfoImageBuilder
    {
        private readonly InfoType type;
        private readonly Action<IInfoImageBuilder> action;
        private readonly IPdfBuilder pdfBuilder;
        private string referenceName;
        /// <summary>
        /// Starts at the size Conversion gives for FontSize.Normalsize, so Build always has a
        /// value.
        /// </summary>
        private float fontSize;

        internal InfoImageBuilder(IPdfBuilder pdfBuilder, InfoType type)
        {
            this.pdfBuilder = pdfBuilder;
            this.type = type;
            fontSize = Conversion.FontSize(FontSize.Normalsize);
            action = new Action<IInfoImageBuilder>(this, pdfBuilder);
        }

        public IAction<IInfoImageBuilder> Action => action;

        public IInfoImageBuilder Size(FontSize size)
        {
            fontSize = Conversion.FontSize(size);
            return this;
        }

        public IInfoImageBuilder Size(double size)
        {
            // The number is used as given, without the FontSize conversion.
            fontSize = (float) size;
            return this;
        }

        public IInfoImageBuilder ReferenceForThis(string inputReferenceName)
        {
            referenceName = inputReferenceName;
            return this;
        }

        public BlockElementAction Build()
        {
            // A new icon builder is made on each Build; the two Build calls finish the icon and
            // yield the element wrapped below.
            var image = SetImage()
                        .ReferenceForThis(referenceName)
                        .Size(fontSize)
                        .Build()
                        .Build();

            // Same order as ImageBuilder: tooltip, then internal reference, then hyperlink; only
            // the first one that is set is used.
            if (!action.GetHasAction())
            {
                return new BlockElementAction(image);
            }

            if (action.GetHasToolTip())
            {
                if (action.GetToolTipString() != null)
                {
                    return new BlockElementAction(image, action.GetToolTipString(), action.GetToolTipStringFont(), true);
                }

                return new BlockElementAction(image, action.GetToolTip(), true);
            }

            if (action.GetHasReferenceTo())
            {
                return new BlockElementAction(image, action.GetReferenceTo(), true);
            }

            if (action.GetHasHyperlink())
            {
                return new BlockElementAction(image, action.GetURI(), true, true);
            }

            return new BlockElementAction(image);
        }

        public IPdfBuilder AddToDocumentHere()
        {
            pdfBuilder.Document.Add(Build());
            return pdfBuilder;
        }

        private Text.FontAwesome.IFontBuilder SetImage()
        {
            switch (type)
            {
                case InfoType.Approved:
                    // Error and Warning share the exclamation triangle and differ only in colour;
                    // an InfoType without a case here throws.
                    return pdfBuilder.Add.Images().FontAwesomeSolid().CheckCircleSolid().Color(Color.DarkGreen);
                case InfoType.Error:
                    return pdfBuilder.Add.Images().FontAwesomeSolid().ExclamationTriangle().Color(Color.Red);
                case InfoType.Warning:
                    return pdfBuilder.Add.Images().FontAwesomeSolid().ExclamationTriangle().Color(Color.Yellow);
                case InfoType.Information:
                    return pdfBuilder.Add.Images().FontAwesomeSolid().InfoCircle().Color(Color.Blue);
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}

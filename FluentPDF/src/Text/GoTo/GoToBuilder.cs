/*
 * Builds a clickable arrow-circle icon that jumps to a named reference in the PDF. The Size calls
 * set the icon's font size, and Build turns the icon's action into a block element.
 * AddToDocumentHere places that element at the document's current position.
 */
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;
using iText.Layout.Element;
using System;

namespace FluentPDF.Text.GoTo
{
    internal class GoToBuilder : IGoToBuilder
    {
        private readonly string referenceName;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Stays at the Normalsize conversion unless a Size overload runs before Build.
        /// </summary>
        private float fontSize = Conversion.FontSize(Enum.FontSize.Normalsize);

        internal GoToBuilder(IPdfBuilder pdfBuilder, string referenceName)
        {
            this.pdfBuilder = pdfBuilder;
            this.referenceName = referenceName;
        }

        public IGoToBuilder Size(Enum.FontSize size)
        {
            fontSize = Conversion.FontSize(size);
            return this;
        }

        public IGoToBuilder Size(double size)
        {
            // Narrowed to float, so precision beyond float range is lost.
            fontSize = (float)size;
            return this;
        }

        public BlockElementAction Build()
        {
            // Creates a new icon on each call and uses whatever size was last set.
            return SetImage().Action
                             .ReferenceTo(referenceName)
                             .Size(fontSize)
                             .Build();
        }

        public IPdfBuilder AddToDocumentHere()
        {
            pdfBuilder.Document.Add(Build());
            // Returns the parent builder so document-level chaining can continue.
            return pdfBuilder;
        }

        private IFontBuilder SetImage()
        {
            return pdfBuilder.Add.Images()
                                .FontAwesomeRegular()
                                .ArrowAltCircleRightRegular()
                                .Color(Enum.Color.PribeDex);
        }

        #region IFluentInterface
        Type IFluentInterface.GetType() { return GetType(); }
        #endregion
    }
}

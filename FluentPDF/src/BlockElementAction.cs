/*
 * Pairs a layout block element with at most one interactive action: a tooltip made of block
 * elements, a plain-text tooltip with its font, a jump to a named destination, or a hyperlink.
 * Which action it carries depends on which internal constructor built it. DocumentActionAdd reads
 * the flags and getters after adding the element to decide what to place over it. The isParagraph
 * flag tells that code to measure the element inside a table. Every field is readonly, so an
 * instance cannot change after it is built.
 */
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Font;
using iText.Layout.Element;

namespace FluentPDF
{
    public class BlockElementAction
    {
        private readonly bool isParagraph;
        private readonly string referenceNameTo;
        private readonly string hyperlink;
        private readonly IBlockElement blockElement;
        /// <summary>
        /// Set only when a non-empty tooltip was supplied, so HasAction can test one flag instead
        /// of both tooltip fields.
        /// </summary>
        private readonly bool hasToolTip;
        private readonly List<IBlockElement> toolTip;
        private readonly string fastToolTip;
        private readonly PdfFont fastToolTipFont;

        internal BlockElementAction(IBlockElement blockElement)
        {
            this.blockElement = blockElement;
        }

        internal BlockElementAction(IBlockElement blockElement, IEnumerable<IBlockElement> toolTip,
            bool isParagraph = false)
        {
            this.blockElement = blockElement;
            this.isParagraph = isParagraph;
            // ToList copies the sequence once, so later reads see a fixed list; a null sequence
            // throws here.
            this.toolTip = toolTip.ToList();
            if (this.toolTip.Any()) hasToolTip = true;
        }

        internal BlockElementAction(IBlockElement blockElement, string fastToolTip, PdfFont fastToolTipFont,
            bool isParagraph = false)
        {
            this.blockElement = blockElement;
            this.isParagraph = isParagraph;
            this.fastToolTip = fastToolTip;
            this.fastToolTipFont = fastToolTipFont;
            // A null or empty string leaves hasToolTip false, and the instance then reports no
            // action at all unless another field is set.
            if (!string.IsNullOrEmpty(fastToolTip))
                hasToolTip = true;
        }

        internal BlockElementAction(IBlockElement blockElement, string referenceNameTo, bool isParagraph = false)
        {
            this.blockElement = blockElement;
            this.referenceNameTo = referenceNameTo;
            this.isParagraph = isParagraph;
        }

        /// <summary>
        /// isHyperlink is not read; it gives this overload a signature distinct from the reference
        /// constructor, which also takes a string.
        /// </summary>
        internal BlockElementAction(IBlockElement blockElement, string hyperlink, bool isHyperlink,
            bool isParagraph = false)
        {
            this.blockElement = blockElement;
            this.hyperlink = hyperlink;
            this.isParagraph = isParagraph;
        }

        public IBlockElement Build()
        {
            return blockElement;
        }

        internal bool HasToolTip()
        {
            return hasToolTip;
        }

        internal bool IsParagraph()
        {
            return isParagraph;
        }

        internal bool HasAction()
        {
            // The order of checks matches AddAction, which creates only one action per element:
            // tooltip first, then reference, then hyperlink.
            return hasToolTip || GetHasReferenceTo() || GetHasHyperlink();
        }

        internal bool GetHasReferenceTo()
        {
            return !string.IsNullOrEmpty(referenceNameTo);
        }

        internal bool GetHasHyperlink()
        {
            return !string.IsNullOrEmpty(hyperlink);
        }

        internal string GetReferenceNameTo()
        {
            return referenceNameTo;
        }

        internal string GetHyperlink()
        {
            return hyperlink;
        }

        internal IEnumerable<IBlockElement> ToolTip()
        {
            return toolTip;
        }

        internal string GetToolTipString()
        {
            return fastToolTip;
        }

        internal PdfFont GetToolTipFont()
        {
            return fastToolTipFont;
        }
    }
}

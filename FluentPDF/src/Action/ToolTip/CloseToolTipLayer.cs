/*
 * Stores the page, close action, corners, layer and minimum size up front, then places the link
 * only when Create is called. Create passes these values to ActionCreator.CreateActionLink, so the
 * clickable area is enlarged to the minimum size and tagged with the layer when one is given.
 */
using FluentPDF.Common;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace FluentPDF.Action.ToolTip
{
	/// <summary>
	/// Turns off the layer on when clicked.
	/// </summary>
	internal class CloseToolTipLayer
	{
		private readonly PdfPage             page;
		private readonly PdfAction           closeAction;
		private readonly PdfPoint            leftBottomCorner;
		private readonly PdfPoint            topRightCorner;
		private readonly IPdfOCG             layer;
		private readonly double              minimumSize;

		internal CloseToolTipLayer(PdfPage	page, PdfAction closeAction, PdfPoint leftBottomCorner,
							 PdfPoint topRightCorner, IPdfOCG layer, double minimumSize)
		{
			this.page = page;
			this.closeAction = closeAction;
			this.leftBottomCorner = leftBottomCorner;
			this.topRightCorner = topRightCorner;
			this.layer = layer;
			this.minimumSize = minimumSize;
		}

		/// <summary>
		/// Each call adds a new annotation to the page, so calling it twice gives two identical
		/// links.
		/// </summary>
		internal void Create()
		{
			ActionCreator.CreateActionLink(this.closeAction, page, leftBottomCorner, topRightCorner, layer, minimumSize);
		}
	}
}

using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Kernel.Geom;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace FluentPDF.Breaking.NewPage
{
	/// <summary>
	/// Adds new pages to the document.
	/// </summary>
	internal class NewPageBuilder : INewPageBuilder, IFluentInterface, IPageSizeBuilder, IWidthBuilder<IHeightBuilder<IPdfBuilder>>,
									IHeightBuilder<IPdfBuilder>, IOrientationBestFitBuilder<IPdfBuilder>, IOrientationBuilder<IPdfBuilder>
	{
		/// <summary>
		/// One instance serves one chain. NewPage(PaperSize) only stores the size, and the
		/// orientation call that follows turns it into a width and height.
		/// </summary>
		private readonly iTextBuilder pdfBuilder;
		private PaperSize             paperSize;
		private float                 pageWidth;
		private float                 pageHeight;

		internal NewPageBuilder(iTextBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;
		}

		/// <summary>Start a new page</summary>
		public IPdfBuilder NewPage()
		{
			// This runs before the break, while the current page is still the document's last
			// page.
			pdfBuilder.FlushToolTips();
			pdfBuilder.Document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
			return pdfBuilder;
		}

		/// <inheritdoc cref="INewPageBuilder.NewPage(PaperSize)"/>
		public IOrientationBestFitBuilder<IPdfBuilder> NewPage(PaperSize inputPaperSize)
		{
			paperSize = inputPaperSize;
			return this;
		}

		/// <inheritdoc cref="INewPageBuilder.OtherPageSize"/>
		public IWidthBuilder<IHeightBuilder<IPdfBuilder>> OtherPageSize()
		{
			return this;
		}

		/// <inheritdoc cref="INewPageBuilder.NewBestFitPage"/>
		public IWidthBuilder<IHeightBuilder<BestFit.IBestFitPage>> NewBestFitPage()
		{
			// Each call gets a new instance, so content size and orientation never carry over
			// between best-fit pages.
			return new BestFit.BestFitPage(pdfBuilder);
		}

		/// <inheritdoc cref="IOrientationBuilder{TBuilder}.IsLandScape"/>
		public IPdfBuilder IsLandScape()
		{
			// The first value is the portrait width and the last is the portrait height; landscape
			// swaps them.
			List<double> pageSize = Conversion.GetPaperSize(paperSize);
			// Width must be called before Height, because Height reads pageWidth to build the
			// page.
			Width(pageSize.Last());
			Height(pageSize.First());
			return pdfBuilder;
		}

		/// <inheritdoc cref="IOrientationBuilder{TBuilder}.IsPortrait"/>
		public IPdfBuilder IsPortrait()
		{
			List<double> pageSize = Conversion.GetPaperSize(paperSize);
			Width(pageSize.First());
			Height(pageSize.Last());
			return pdfBuilder;
		}

		/// <summary>Select the best page orientation according to the supplied content size</summary>
		/// <param name="contentWidth">The width of the box containing the content.</param>
		/// <param name="contentHeight">The height of the box containing the content.</param>
		public IPdfBuilder BestFitOrientation(double contentWidth, double contentHeight)
		{
			DocumentActionAdd action  = pdfBuilder.Document;
			// Margins are added to the content so the whole page is compared. A box that is square
			// or taller than wide gives portrait.
			double            marginW = contentWidth + (action.GetLeftMargin() + action.GetRightMargin()) / Conversion.PointToMillimeter;
			double            marginH = contentHeight + (action.GetTopMargin() + action.GetBottomMargin()) / Conversion.PointToMillimeter;

			if (marginW <= marginH)
			{
				return IsPortrait();
			}

			return IsLandScape();
		}

		/// <summary>Sets the width of the page.</summary>
		/// <param name="width">The width of the desired page.</param>
		public IHeightBuilder<IPdfBuilder> Width(double width)
		{
			pageWidth = (float)width * Conversion.PointToMillimeterFloat;
			return this;
		}

		/// <summary>Sets the height of the page.</summary>
		/// <param name="height">The height of the desired page.</param>
		/// <returns>The next step which is to add other contents.</returns>
		public IPdfBuilder Height(double height)
		{
			pageHeight = (float)height * Conversion.PointToMillimeterFloat;

			// The first page size creates the document itself, so no break comes before it.
			if (pdfBuilder.Document is null)
			{
				pdfBuilder.Document = new DocumentActionAdd(pdfBuilder.PdfDocument, new PageSize(pageWidth, pageHeight));

				float marginOther = 20f * Conversion.PointToMillimeterFloat;

				// The iText order is top, right, bottom, left, so only the top margin differs from
				// the others.
				pdfBuilder.Document.SetMargins(120f, marginOther, marginOther, marginOther);
				
				pdfBuilder.Document.SetFont(Fonts.Regular)
					.SetFontSize(12f);

				// A new document starts with fresh bookmarks.
				Text.Sections.Sections.ResetBookMark(pdfBuilder);
				return pdfBuilder;
			}

			pdfBuilder.FlushToolTips();
			pdfBuilder.Document.Add(new AreaBreak(new PageSize(pageWidth, pageHeight)));

			return pdfBuilder;
		}
	}
}

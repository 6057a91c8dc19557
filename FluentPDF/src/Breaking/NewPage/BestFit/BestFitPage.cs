using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Breaking.NewPage.BestFit
{
	/// <inheritdoc cref="IBestFitPage"/>
	public class BestFitPage : IBestFitPage, IMaximumPageSize<IBestFitPage>, IOrientationBuilder<IBestFitPage>, IFluentInterface,
							   IWidthBuilder<IHeightBuilder<IBestFitPage>>, IHeightBuilder<IBestFitPage>
	{
		/// <summary>
		/// Collects the content size, an optional orientation and a size limit. AddPage then picks
		/// a paper size and goes through the normal new-page path.
		/// </summary>
		private readonly IPdfBuilder pdfBuilder;
		private bool       isOrientationSet;
		private bool       isLandScape;
		private PaperSize  maximumPaperSize;
		private double     contentWidth;
		private double     contentHeight;
		private double     totalWidth;
		private double     totalHeight;

		/// <summary>Instantiate the class.</summary>
		/// <param name="pdfBuilder">The main <see cref="IPdfBuilder"/> class.</param>
		public BestFitPage(IPdfBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;

			PaperSize[] paperSizes = (PaperSize[])System.Enum.GetValues(typeof(PaperSize));
			maximumPaperSize = paperSizes[paperSizes.Length - 1];
		}

		/// <summary>The maximum paper size the document can support.</summary>
		/// <param name="inputMaximumPaperSize">The paper size limit.</param>
		public IBestFitPage SetMaximumPaperSize(PaperSize inputMaximumPaperSize)
		{
			maximumPaperSize = inputMaximumPaperSize;
			return this;
		}

		/// <summary>If there was no paper size which fits, you can optionally select the orientation.</summary>
		public IBestFitPage IsLandScape()
		{
			isOrientationSet = true;
			isLandScape      = true;
			
			return this;
		}

		/// <summary>If there was no paper size which fits, you can optionally select the orientation.</summary>
		public IBestFitPage IsPortrait()
		{
			isOrientationSet = true;
			isLandScape = false;

			return this;
		}

		/// <summary>Add a new page and start working on a new page.</summary>
		public IPdfBuilder AddPage()
		{
			// pdfBuilder.Document must already exist, because the margins are read from it. The
			// totals are the content plus the margins.
			DocumentActionAdd action = pdfBuilder.Document;
			totalWidth  = contentWidth + (action.GetLeftMargin() + action.GetRightMargin()) / Conversion.PointToMillimeter;
			totalHeight = contentHeight + (action.GetBottomMargin() + action.GetTopMargin()) / Conversion.PointToMillimeter;

			SetOrientation();

			PaperSize bestPageSize = GetBestPageSize();

			IOrientationBestFitBuilder<IPdfBuilder> add = pdfBuilder.Add.Page()
				.NewPage(bestPageSize);

			if (isLandScape)
			{
				add.IsLandScape();
			}
			else
			{
				add.IsPortrait();
			}

			return pdfBuilder;
		}

		/// <summary>Set the width of the content.</summary>
		/// <param name="width">The width of the content.</param>
		public IHeightBuilder<IBestFitPage> Width(double width)
		{
			contentWidth = width;
			return this;
		}

		/// <summary>Set the height of the content.</summary>
		/// <param name="height">The height of the content.</param>
		public IBestFitPage Height(double height)
		{
			contentHeight = height;
			return this;
		}

		/// <summary>
		/// An explicit IsLandScape or IsPortrait wins. Otherwise the page is landscape only when
		/// strictly wider than tall, so a square gives portrait.
		/// </summary>
		private void SetOrientation()
		{
			if (isOrientationSet)
			{
				return;
			}

			if (totalHeight < totalWidth)
			{
				isLandScape = true;
			}
		}

		private PaperSize GetBestPageSize()
		{
			// Enum.GetValues returns values sorted by value, so sizes are tried in that order and
			// the first fit wins. Smaller sizes must come first in the enum for the smallest fit
			// to be chosen.
			foreach (PaperSize paperSize in System.Enum.GetValues(typeof(PaperSize)))
			{
				// The maximum itself is never tested here. It is the fallback when nothing before
				// it fits, even if the content is larger.
				if (paperSize == maximumPaperSize)
				{
					break;
				}


				List<double> pageSize  = Conversion.GetPaperSize(paperSize);

				// In portrait, index 0 is the page width and index 1 the height, so the value
				// named height here is checked against totalWidth.
				double height = isLandScape ? pageSize[1] : pageSize[0];
				double width = isLandScape ? pageSize[0] : pageSize[1];


				if (width < totalHeight || height < totalWidth)
				{
					continue;
				}

				return paperSize;
			}

			return maximumPaperSize;
		}
	}
}

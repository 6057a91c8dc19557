using System;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;
using iText.Kernel.Pdf.Layer;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace FluentPDF.Action
{
	/// <summary>
	/// Create the clickable actions.
	/// </summary>
	internal static class ActionCreator
	{
		/// <summary>Create a link.</summary>
		/// <param name="pdfPage">The pdf page where the action is.</param>
		/// <param name="lowerLeftCorner">The lower left corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="topRightCorner">The upper right corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="referenceNameTo">The name of the reference which is referenced.</param>
		/// <param name="layer">The layer the link belongs to.</param>
		/// <param name="minimumSize">The minimum size that link can have.</param>
		/// <exception cref="NullReferenceException">Either param pdfPage or document where not initialized.</exception>
		internal static void CreateGoTo(PdfPage pdfPage, PdfPoint lowerLeftCorner, PdfPoint topRightCorner,
								  string referenceNameTo, IPdfOCG layer = null, double minimumSize = 6)
		{
			// This is a named destination. It must match the name given to CreateDestination,
			// which attaches that name to a paragraph.
			CreateActionLink(PdfAction.CreateGoTo(referenceNameTo), pdfPage, lowerLeftCorner, topRightCorner, layer, minimumSize);
		}

		/// <summary>Create a link.</summary>
		/// <param name="pdfPage">The pdf page where the action is.</param>
		/// <param name="lowerLeftCorner">The lower left corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="topRightCorner">The upper right corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="hyperlink">The URI address being linked to.</param>
		/// <param name="layer">The layer the link belongs to.</param>
		/// <param name="minimumSize">The minimum size that link can have.</param>
		/// <exception cref="NullReferenceException">Either param pdfPage or document where not initialized.</exception>
		internal static void CreateURI(PdfPage pdfPage, PdfPoint lowerLeftCorner, PdfPoint topRightCorner,
								  string hyperlink, IPdfOCG layer = null, double minimumSize = 6)
		{
			CreateActionLink(PdfAction.CreateURI(hyperlink), pdfPage, lowerLeftCorner, topRightCorner, layer, minimumSize);
		}

		/// <inheritdoc cref="ISections.AddReference"/>
		internal static void CreateDestination(IPdfBuilder pdfBuilder, PdfPoint lowerLeftCorner,
										 PdfPoint topRightCorner, string referenceForThis)
		{
			// Subtracting the lower-left corner from the top-right corner gives the width and
			// height.
			PdfPoint distance = topRightCorner.DeepCopy().Translate(lowerLeftCorner, false);

			// The target is an empty paragraph at a fixed position, at least 6 points in each
			// direction. It has no padding or margin so its box matches the given corners.
			Paragraph paragraph = new Paragraph()
				.SetFixedPosition((float)lowerLeftCorner.GetX(), (float)lowerLeftCorner.GetY(), (float)Math.Max(distance.GetX(), 6))
				.SetHeight((float)Math.Max(distance.GetY(), 6))
				.SetDestination(referenceForThis)
				.SetPadding(0f)
				.SetMargin(0f);

			pdfBuilder.Document.Add(paragraph);
		}

		/// <summary>Create a link.</summary>
		/// <param name="action">The action to perform.</param>
		/// <param name="pdfPage">The pdf page where the action is.</param>
		/// <param name="lowerLeftCorner">The lower left corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="topRightCorner">The upper right corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="minimumSize">The minimum size that link can have.</param>
		/// <exception cref="NullReferenceException">Either param pdfPage or document where not initialized.</exception>
		internal static void CreateActionLink(PdfAction action, PdfPage pdfPage, PdfPoint lowerLeftCorner,
										PdfPoint topRightCorner, IPdfOCG layer, double minimumSize = 6)
		{
			PdfAnnotation link = new PdfLinkAnnotation(CreateActionRectangle(lowerLeftCorner, topRightCorner, minimumSize))
				.SetHighlightMode(PdfAnnotation.HIGHLIGHT_INVERT)
				.SetAction(action)
				.SetBorder(new PdfArray(new[] { 0 }));

			// With a layer, the link belongs to that optional content group and is hidden while
			// the group is off. Without one, the link is always present.
			if (layer is not null)
			{
				link.SetLayer(layer);
			}

			pdfPage.AddAnnotation(link);
		}

		/// <summary>Create the clickable action rectangle according to user settings.</summary>
		/// <param name="lowerLeftCorner">The lower left corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="topRightCorner">The upper right corner of the action as a <see cref="PdfPoint"/>.</param>
		/// <param name="minimumSize">The minimum size that link can have.</param>
		private static Rectangle CreateActionRectangle(PdfPoint lowerLeftCorner, PdfPoint topRightCorner,
												 double minimumSize)
		{
			PdfPoint lowerLeft = lowerLeftCorner.DeepCopy();
			// After the subtraction, upperRight holds a width and height, not a corner. That is
			// what iText's Rectangle(x, y, width, height) below takes.
			PdfPoint upperRight = lowerLeftCorner.DeepCopy().MaximumSize(topRightCorner)
				.Translate(lowerLeft, false);
			
			/*
			 * There is a minimum size a clickable action can have, if its too small, it will be automatically
			 * changed to the minimum size the user has chosen.
			 */

			if(upperRight.GetX() < minimumSize)
			{
				// Example with a minimum of 6 and a width of 2: the shortfall is 4, the lower-left
				// moves back by 2 and the width becomes 6, so the box stays centred on the
				// original area.
				double x = minimumSize - upperRight.GetX();
				lowerLeft.Translate(new PdfPoint(x / 2, 0), false);
				upperRight = new PdfPoint(minimumSize, upperRight.GetY());
			}

			if(upperRight.GetY() < minimumSize)
			{
				// Height is widened the same way and stays centred vertically.
				double x = (minimumSize - upperRight.GetY());
				lowerLeft.Translate(new PdfPoint(0, x / 2), false);
				upperRight = new PdfPoint(upperRight.GetX(), minimumSize);
			}

			return new Rectangle((float) lowerLeft.GetX(), (float) lowerLeft.GetY(),
				(float) upperRight.GetX(), (float) upperRight.GetY());
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FluentPDF.Action.Javascript;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;
using iText.Kernel.Pdf.Layer;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using PdfPoint = FluentPDF.Common.PdfPoint;

namespace FluentPDF.Action
{
	/// <inheritdoc cref="IAction{TBuilder}"/>
	internal class Action<TBuilder> : IAction<TBuilder>, IReferenceToObject<TBuilder>, IFluentInterface,
									  IToolTip<IContentBuilder<TBuilder>, TBuilder>, IReferenceToHyperlink<TBuilder>,
									  IContentBuilder<TBuilder>, IBuilder<TBuilder>
	{
		/// <summary>
		/// Records the clickable behaviour for one area. CreateAction writes only one kind of
		/// action, and the getters expose the recorded values.
		/// </summary>
		private readonly        TBuilder                           builder;
		private readonly        IPdfBuilder                        pdfBuilder;
		private readonly        List<IBlockElement>                toolTipContent = new List<IBlockElement>();
		private                 string                             referenceNameTo;
		private                 string                             hyperlink;
		private                 bool                               hasToolTip;
		private                 string                             fastToolTipContent;
		private                 PdfFont                            pdfFont;
		private readonly        OcgState<TBuilder>                 ocgState;
		private readonly        JavaScriptBuilder<TBuilder>        javaScriptActionBuilder;

		/// <summary>Initialize the action.</summary>
		/// <param name="builder">The current text builder.</param>
		/// <param name="pdfBuilder">The pdf builder.</param>
		internal Action(TBuilder builder, IPdfBuilder pdfBuilder)
		{
			this.builder    = builder;
			this.pdfBuilder = pdfBuilder;
			this.ocgState = new OcgState<TBuilder>(builder);
			this.javaScriptActionBuilder = new JavaScriptBuilder<TBuilder>(builder, null, pdfBuilder);
		}

		internal Action(TBuilder builder, CanvasObject canvasObject)
		{
			this.builder               = builder;
			this.pdfBuilder            = canvasObject.PdfBuilder;
			this.ocgState              = new OcgState<TBuilder>(builder);
			this.javaScriptActionBuilder = new JavaScriptBuilder<TBuilder>(builder, canvasObject.GetLayerService(), this.pdfBuilder);
		}

		/// <inheritdoc cref="IReferenceToObject{TBuilder}.ReferenceTo"/>
		public TBuilder ReferenceTo(string referenceName)
		{
			referenceNameTo = referenceName;
			return builder;
		}

		/// <summary>Sets a tooltip which pops up when the mouse is over that area</summary>
		public IContentBuilder<TBuilder> ToolTip()
		{
			// Clearing the string sends CreateAction to the block-element tooltip filled by the
			// following Add calls.
			fastToolTipContent = null;
			return this;
		}

		/// <inheritdoc cref="IToolTip{IContentBuilder{TBuilder},TBuilder}.ToolTip(string,PdfFont)"/>
		public TBuilder ToolTip(string toolTip, PdfFont font)
		{
			// When tooltips are turned off in the settings, nothing is recorded, so this call
			// yields no tooltip and no action.
			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return builder;
			}

			hasToolTip         = true;
			fastToolTipContent = toolTip;
			pdfFont            = font;

			return builder;
		}

		/// <inheritdoc cref="IToolTip{IContentBuilder{TBuilder},TBuilder}.ToolTip(string)"/>
		public TBuilder ToolTip(string toolTip)
		{
			return ToolTip(toolTip, Fonts.Regular);
		}

		/// <inheritdoc cref="IToolTip{IContentBuilder{TBuilder},TBuilder}.ToolTip(string,PdfFont)"/>
		public TBuilder ToolTip(StringBuilder toolTip, PdfFont font)
		{
			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return builder;
			}

			// The string overload checks the setting again; the early return above only skips
			// building the string.
			ToolTip(toolTip.ToString(), font);

			return builder;
		}

		/// <inheritdoc cref="IReferenceToHyperlink{TBuilder}.Hyperlink"/>
		public TBuilder Hyperlink(string inputHyperlink)
		{
			hyperlink = inputHyperlink;
			return builder;
		}

		/// <summary>Used to add an element/s to be added to the fly out.</summary>
		/// <param name="element">The block element to add.</param>
		/// <returns>The next step in building the fly out content.</returns>
		public IContentBuilder<TBuilder> Add(IBlockElement element)
		{
			// A null element is ignored and does not mark the tooltip as set.
			if (element is null)
			{
				return this;
			}

			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return this;
			}

			hasToolTip = true;

			toolTipContent.Add(element);
			return this;
		}

		/// <summary>Used to add an element/s to be added to the fly out.</summary>
		/// <param name="elements">The block elements to add.</param>
		/// <returns>The next step in building the fly out content.</returns>
		public IContentBuilder<TBuilder> Add(IEnumerable<IBlockElement> elements)
		{
			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return this;
			}

			hasToolTip = true;
			
			// A null sequence makes AddRange throw ArgumentNullException.
			toolTipContent.AddRange(elements);
			return this;
		}
		
		/// <summary>Used to add an element/s to be added to the fly out.</summary>
		/// <param name="element">The block element to add.</param>
		/// <returns>The next step in building the fly out content.</returns>
		public IContentBuilder<TBuilder> Add(BlockElementAction element)
		{
			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return this;
			}

			hasToolTip = true;

			toolTipContent.Add(element.Build());
			return this;
		}

		/// <summary>Used to add an element/s to be added to the fly out.</summary>
		/// <param name="elements">The block elements to add.</param>
		/// <returns>The next step in building the fly out content.</returns>
		public IContentBuilder<TBuilder> Add(IEnumerable<BlockElementAction> elements)
		{
			if (!pdfBuilder.Settings.GetPrintToolTips())
			{
				return this;
			}

			hasToolTip = true;
			
			// AddRange enumerates at once, so each element is built when added, not when the
			// action is created.
			toolTipContent.AddRange(elements.Select(x => x.Build()));
			return this;
		}
		
		/// <summary>Sets the state of the optional content groups (OCGs).</summary>
		/// <returns>The allowed actions, a choice to add a new ocg group to be off or on.</returns>
		public ISetOcgState<TBuilder> SetOcgState()
		{
			return ocgState;
		}

		/// <summary>At the action to run a JavaScript script.</summary>
		public IJavaScriptBuilder<TBuilder> JavaScript()
		{
			return javaScriptActionBuilder;
		}

		/// <summary>Build the action.</summary>
		public TBuilder Build()
		{
			return builder;
		}

		internal List<IBlockElement> GetToolTip()
		{
			return toolTipContent;
		}

		internal string GetToolTipString()
		{
			return fastToolTipContent;
		}
		
		internal PdfFont GetToolTipStringFont()
		{
			return pdfFont;
		}

		internal string GetReferenceTo()
		{
			return referenceNameTo;
		}

		internal string GetURI()
		{
			return hyperlink;
		}

		/// <summary>States weather an action is set.</summary>
		internal bool GetHasAction()
		{
			return hasToolTip || GetHasReferenceTo() || GetHasHyperlink();
		}

		/// <summary>States weather a tooltip is set.</summary>
		internal bool GetHasToolTip()
		{
			return hasToolTip;
		}

		/// <summary>States weather a reference to is set.</summary>
		internal bool GetHasReferenceTo()
		{
			return !string.IsNullOrEmpty(referenceNameTo);
		}

		/// <summary>States weather a hyperlink is set.</summary>
		internal bool GetHasHyperlink()
		{
			return !string.IsNullOrEmpty(hyperlink);
		}

		internal CloseToolTipLayer CreateAction(PdfPage pdfPage, PdfPoint lowerLeftCorner, PdfPoint topRightCorner,
							LayerService layerService, string layerName=null, double minimumSize=6)
		{
			// Only one action is written per area, in this priority: JavaScript, OCG state,
			// hyperlink, reference, tooltip. Only the tooltip path returns a CloseToolTipLayer;
			// every other path returns null.
			IPdfOCG                     actionLayer = layerService.GetPdfOcgWithName(layerName);
			string                      js          = javaScriptActionBuilder.GetJavaScriptCommandString();
			if (!string.IsNullOrEmpty(js))
			{
				ActionCreator.CreateActionLink(PdfAction.CreateJavaScript(js), pdfPage, lowerLeftCorner, topRightCorner, actionLayer, minimumSize);
				return null;
			}

			DocumentActionAdd add = pdfBuilder.Document;
			PdfDocument pdfDocument = add.GetPdfDocument();

			if (ocgState.IsOcgStateSet())
			{
				// This link goes on the document's last page, not on pdfPage.
				ocgState.Create(pdfDocument, lowerLeftCorner, topRightCorner, layerService, actionLayer);
				return null;
			}
			
			if (!string.IsNullOrEmpty(hyperlink))
			{
				ActionCreator.CreateURI(pdfPage, lowerLeftCorner, topRightCorner, hyperlink, actionLayer, minimumSize);
				return null;
			}

			if (!string.IsNullOrEmpty(referenceNameTo))
			{
				ActionCreator.CreateGoTo(pdfPage, lowerLeftCorner, topRightCorner, referenceNameTo, actionLayer, minimumSize);
				return null;
			}

			// With nothing recorded, no annotation is added.
			if (!hasToolTip)
			{
				return null;
			}

			// A string set through ToolTip(string, font) takes precedence, and any block content
			// added before it is then unused.
			if (fastToolTipContent is null)
			{
				// The page number is the current page count, so the tooltip belongs to the last
				// page.
				ToolTip.ToolTip toolTip = new ToolTip.ToolTip(toolTipContent, pdfDocument.GetNumberOfPages(), lowerLeftCorner, topRightCorner, minimumSize, layerService, layerName);
				return toolTip.CreateToolTip(pdfBuilder.Document, true);
			}

			ToolTip.ToolTip toolTipStr = new ToolTip.ToolTip(fastToolTipContent, pdfFont, pdfDocument.GetNumberOfPages(), lowerLeftCorner, topRightCorner, minimumSize, layerService, layerName);
			return toolTipStr.CreateToolTip(pdfBuilder.Document, true);
		}
	}
}

/*
 * Collects layer names to switch on, off or toggle, and later turns them into one clickable link
 * that sets optional content group states. The Add methods append names and return the same object
 * so calls chain, while Build hands back the owning builder. Action.CreateAction calls
 * IsOcgStateSet and, when it is true, calls Create, which resolves each name through the layer
 * service, builds one set-state action and places it as a link annotation on the document's last
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Layer;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Action
{
	/// <inheritdoc cref="ISetOcgState{TBuilder}"/>
	internal class OcgState<TBuilder> : ISetOcgState<TBuilder>, IBuilder<TBuilder>, IFluentInterface
	{
		private readonly TBuilder              builder;
		/// <summary>
		/// The three lists keep insertion order and duplicates; a name can sit in more than one
		/// list, since nothing checks across them.
		/// </summary>
		private readonly List<string>          onLayerNames     = new();
		private readonly List<string>          offLayerNames    = new();
		private readonly List<string>          toggleLayerNames = new();

		internal OcgState(TBuilder builder)
		{
			this.builder              = builder;
		}

		/// <summary>Build the action and continue to the next action if required.</summary>
		public TBuilder Build()
		{
			return builder;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddOnLayers(List{string}) "/>
		public ISetOcgState<TBuilder> AddOnLayers(List<string> layers)
		{
			onLayerNames.AddRange(layers);
			return this;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddOnLayers(string)"/>
		public ISetOcgState<TBuilder> AddOnLayers(string layer)
		{
			onLayerNames.Add(layer);
			return this;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddOffLayers(List{string})"/>
		public ISetOcgState<TBuilder> AddOffLayers(List<string> layers)
		{
			offLayerNames.AddRange(layers);
			return this;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddOffLayers(string)"/>
		public ISetOcgState<TBuilder> AddOffLayers(string layer)
		{
			offLayerNames.Add(layer);
			return this;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddToggleLayers(List{string})"/>
		public ISetOcgState<TBuilder> AddToggleLayers(List<string> layers)
		{
			toggleLayerNames.AddRange(layers);
			return this;
		}

		/// <inheritdoc cref="ISetOcgState{TBuilder}.AddToggleLayers(string)"/>
		public ISetOcgState<TBuilder> AddToggleLayers(string layer)
		{
			toggleLayerNames.Add(layer);
			return this;
		}

		/// <summary>Check to see if the state is set or not.</summary>
		public bool IsOcgStateSet()
		{
			// True as soon as any list holds a name, e.g. a single AddOffLayers("x") call is
			// enough to make this action take priority in CreateAction.
			if (onLayerNames.Any() || offLayerNames.Any() || toggleLayerNames.Any())
			{
				return true;
			}

			return false;
		}

		/// <summary>Create the OCG state action.</summary>
		public void Create(PdfDocument pdfDocument, PdfPoint lowerLeftCorner, PdfPoint topRightCorner, 
						   LayerService layerService, IPdfOCG actionLayer)
		{
			// Each name is looked up by name and reduced to the layer's underlying PDF dictionary,
			// which is what the state action refers to.
			List<PdfDictionary> toggleLayers = toggleLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
			List<PdfDictionary> onLayers = onLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
			List<PdfDictionary> offLayers = offLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();

			// Toggle, ON and OFF entries are added in that order, and all three are added even
			// when a list is empty.
			PdfAction ocgState = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
			{
				new PdfActionOcgState(PdfName.Toggle, toggleLayers),
				new PdfActionOcgState(PdfName.ON, onLayers),
				new PdfActionOcgState(PdfName.OFF, offLayers)
			});

			// The link goes on whatever page is last when Create runs, not on a page passed in by
			// the caller.
			PdfPage page = pdfDocument.GetLastPage();

			// No minimum size is passed, so the default of 6 applies when the rectangle is
			// enlarged.
			ActionCreator.CreateActionLink(ocgState, page, lowerLeftCorner, topRightCorner, actionLayer);
		}
	}
}

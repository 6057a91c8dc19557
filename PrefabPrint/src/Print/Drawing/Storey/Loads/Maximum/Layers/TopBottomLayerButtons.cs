/*
 * Adds a "Location" panel whose two toggle buttons switch reaction drawings between a Top layer
 * and a Bottom layer. Unlike the tension/compression panel, the title is placed at the given
 * buttonLocation, and the icons come from PdfIcons. Top starts hidden in view, so the bottom
 * reactions show first. Each element is placed at the lower-left corner of the one added before
 * it, and the last button registers as "RightSidePanelButtons" for the next panel to stack below.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Domain.Language.Printing;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class TopBottomLayerButtons : IAddLayerButtons
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly PdfIcons pdfIcons;
		private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

		public TopBottomLayerButtons(IPdfBuilder pdfBuilder, PdfIcons pdfIcons)
		{
			this.pdfBuilder = pdfBuilder;
			this.pdfIcons = pdfIcons;
		}

		public void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlan.StoreyFloorPlanEnum type)
		{
			pdfBuilder.ContinueCanvas().AddText()
				.RelativeToCanvas(buttonLocation.X, buttonLocation.Y)
				.Append(geometryLanguage.Location.UppercaseFirst())
				.FontSize(16d)
				.Build();

			// Read before the layers are declared, so the first button sits directly below the
			// title text.
			FluentPDF.Common.PdfPoint nextObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

			pdfBuilder.ContinueCanvas().Layer.Name("Top").HideInLayers().HideInView().Build();
			pdfBuilder.ContinueCanvas().Layer.Name("Bottom").HideInLayers().Build();
			// Showing top reactions hides "Bottom" and reveals "BottomEyeSlashed" in its place.
			pdfBuilder.ContinueCanvas().AddHideLayerButton()
				.RelativeToCanvas(nextObjectPosition.GetX(), nextObjectPosition.GetY())
				.Width(10)
				.Height(20)
				.VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
				.Icon(pdfIcons.ForcesTopIcon.GetNameReference())
				.Description(printingLanguage.ReactionsTop)
				.AddToLayer("Top")
				.AddLayerToHide("Bottom")
				.AddLayerToShowOnHide("BottomEyeSlashed")
				.Build();

			nextObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

			// The bottom button mirrors the top one and, as the last element, takes over the
			// "RightSidePanelButtons" reference.
			pdfBuilder.ContinueCanvas().AddHideLayerButton()
				.RelativeToCanvas(nextObjectPosition.GetX(), nextObjectPosition.GetY())
				.Width(10)
				.Height(20)
				.VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
				.SetBuildReference("RightSidePanelButtons")
				.Icon(pdfIcons.ForcesBottomIcon.GetNameReference())
				.Description(printingLanguage.ReactionsBottom)
				.AddToLayer("Bottom")
				.AddLayerToHide("Top")
				.AddLayerToShowOnHide("TopEyeSlashed")
				.Build();
		}
	}
}

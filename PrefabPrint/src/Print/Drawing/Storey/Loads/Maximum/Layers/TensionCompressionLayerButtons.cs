/*
 * Adds the "Reaction type" panel with two toggle buttons that switch between a Compression layer
 * and a Tension layer. Both layers are hidden from the layer list, and Tension starts hidden in
 * view, so compression shows first. The title is placed under the last "RightSidePanelButtons"
 * object. Each button then sits at the lower-left corner of the object added just before it. The
 * second button takes over the "RightSidePanelButtons" reference, so the next panel group stacks
 * below this one.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class TensionCompressionLayerButtons : IAddLayerButtons
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

		public TensionCompressionLayerButtons(IPdfBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;
		}

		public void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlan.StoreyFloorPlanEnum type)
		{
			pdfBuilder.ContinueCanvas().Layer.Name("Compression").HideInLayers().Build();
			pdfBuilder.ContinueCanvas().Layer.Name("Tension").HideInView().HideInLayers().Build();

			// Positions against whatever object last registered as "RightSidePanelButtons", not
			// against the buttonLocation argument.
			FluentPDF.Common.PdfPoint nextObjectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();

			pdfBuilder.ContinueCanvas().AddText()
				.RelativeToCanvas(nextObjectPosition.GetX(), nextObjectPosition.GetY())
				.Append(mechanicsLanguage.ReactionType.UppercaseFirst())
				.VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
				.FontSize(16d)
				.Build();

			nextObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
			// Shows compression by hiding the Tension layer, and reveals "TensionEyeSlashed" when
			// Tension is hidden.
			pdfBuilder.ContinueCanvas().AddHideLayerButton()
				.RelativeToCanvas(nextObjectPosition.GetX(), nextObjectPosition.GetY())
				.Width(10)
				.Height(13)
				.VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
				.Icon(pdfBuilder.Add.Images().FontAwesomeSolid().CompressAlt()
					.Color(FluentPDF.Enum.Color.Green)
					.Size(14).Build().Build())
				.Description(mechanicsLanguage.Compression.UppercaseFirst() ?? "")
				.AddToLayer("Compression")
				.AddLayerToHide("Tension")
				.AddLayerToShowOnHide("TensionEyeSlashed")
				.Build();

			nextObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
			// Mirror of the compression button: it belongs to Tension, hides Compression, and
			// shows "CompressionEyeSlashed".
			pdfBuilder.ContinueCanvas().AddHideLayerButton()
				.RelativeToCanvas(nextObjectPosition.GetX(), nextObjectPosition.GetY())
				.Width(10)
				.Height(13)
				.SetBuildReference("RightSidePanelButtons")
				.VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
				.Icon(pdfBuilder.Add.Images().FontAwesomeSolid().ExpandAlt()
						.Color(FluentPDF.Enum.Color.Red)
						.Size(14).Build().Build())
				.Description(mechanicsLanguage.Tension.UppercaseFirst() ?? "")
				.AddToLayer("Tension")
				.AddLayerToHide("Compression")
				.AddLayerToShowOnHide("CompressionEyeSlashed")
				.Build();
		}
	}
}

/*
 * Draws a capitalised direction caption, followed by an up-forces button and a down-forces button,
 * beside the object referenced as "RightSidePanelButtons". Each item is placed at the lower-left
 * corner of the object added just before it. The buttons belong to the "Up" and "Down" layers, the
 * same names that FloorLoadPlanMembershipLayerBuilder uses for its memberships. Each button hides
 * the opposite layer and shows an eye-slashed layer in its place. The buttonLocation and type
 * arguments are not read.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Domain.Language.Printing;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.StoreyFloorPlan;
namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class UpDownLayerButtons : IAddLayerButtons
	{
		private readonly IPdfBuilder pdfBuilder;

		private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

		public UpDownLayerButtons(IPdfBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;
		}

		public void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlanEnum type)
		{
			// The chain starts at the lower-left corner of the object stored under
			// "RightSidePanelButtons".
			PdfPoint objectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
			pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(objectPosition.GetX(), objectPosition.GetY())
				.Append(geometryLanguage.Direction.UppercaseFirst())
				.VerticalAlignment(VerticalAlignment.Bottom)
				.FontSize(16.0)
				.Build();
			// The first button is anchored to the caption that was just built.
			objectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
			// Both layers are hidden from the layer list, but only "Up" is also marked HideInView.
			pdfBuilder.ContinueCanvas().Layer.Name("Up").HideInLayers().HideInView().Build();
			pdfBuilder.ContinueCanvas().Layer.Name("Down").HideInLayers().Build();
			// The green up arrow matches GetColor's DarkGreen for up values. The button sits on
			// "Up", hides "Down" and shows "DownEyeSlashed".
			pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(objectPosition.GetX(), objectPosition.GetY())
				.Width(10.0)
				.Height(13.0)
				.VerticalAlignment(VerticalAlignment.Bottom)
				.Icon(pdfBuilder.Add.Images().FontAwesomeSolid().ArrowUp().Color(Color.DarkGreen).Size(14.0).Build().Build())
				.Description(printingLanguage.UpwardForces)
				.AddToLayer("Up")
				.AddLayerToHide("Down")
				.AddLayerToShowOnHide("DownEyeSlashed")
				.Build();
			objectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
			// This mirrors the up button in red. It stores itself as "RightSidePanelButtons", so a
			// later lookup of that name finds this button.
			pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(objectPosition.GetX(), objectPosition.GetY())
				.Width(10.0)
				.Height(13.0)
				.SetBuildReference("RightSidePanelButtons")
				.VerticalAlignment(VerticalAlignment.Bottom)
				.Icon(pdfBuilder.Add.Images().FontAwesomeSolid().ArrowDown().Color(Color.Red).Size(14.0).Build().Build())
				.Description(printingLanguage.DownwardForces)
				.AddToLayer("Down")
				.AddLayerToHide("Up")
				.AddLayerToShowOnHide("UpEyeSlashed")
				.Build();
		}
	}
}

/*
 * Draws a small axis marker at the lower-left corner of the building's 2D bounding box, excluding
 * anchorages. It uses two white unit arrows, one rotated a quarter turn down and one a half turn,
 * each labelled in 12-point text as X and Y.
 */
using System;
using Domain.Services.Selector;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.Object
{
	public class PdfCanvasCoordinateSystem
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly IBuildingSelector buildingSelector;

		public PdfCanvasCoordinateSystem(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector)
		{
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
		}

		public void Create()
		{
			var canvas = pdfBuilder.ContinueCanvas();

			// Bounding-box coordinates are multiplied by 10 to reach canvas units.
			var point = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.Scale(10d);
		
			// With the insertion point at the line end, both arrows meet at the same corner point.
			canvas.AddStructure.Forces.PointForce()
				.InsertionPoint(point.X, point.Y)
				.Rotate(-Math.PI / 2)
				.InsertionPointAtLineEnd(true)
				.Value(1)
				.Color(FluentPDF.Enum.Color.White)
				.Build();
			
			canvas.AddStructure.Forces.PointForce()
				.InsertionPoint(point.X, point.Y)
				.Rotate(Math.PI)
				.InsertionPointAtLineEnd(true)
				.Value(1)
				.Color(FluentPDF.Enum.Color.White)
				.Build();

			// Label offsets from the corner place "X" beside the horizontal arrow and "Y" beside
			// the vertical one.
			var textPoint = point.DeepCopy().Add(13d, -6.5);
			canvas.AddText().RelativeToCanvas(textPoint.X,textPoint.Y + 4.2333333333333325)
				.Append("X")
				.FontSize(12)
				.Build();
				
			var textPoint2 = point.DeepCopy().Add(-1.5, 7.5);
			canvas.AddText().RelativeToCanvas(textPoint2.X,textPoint2.Y + 4.2333333333333325)
				.Append("Y")
				.FontSize(12)
				.Build();
		}

	}
}

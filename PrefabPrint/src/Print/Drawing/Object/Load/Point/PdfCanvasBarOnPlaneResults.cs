/*
 * Draws the reaction forces and moments along each bar lying on the plane, leaving out anchorages,
 * and does so only when the building has at least one shell. For every bar it finds the bar's
 * direction from its placement to its global end point. It then places each line result at its
 * distance along that direction. Each non-trivial force or moment becomes a PointLoad, drawn on a
 * layer named after the localized word for point loads or moments. A button layer and a tag layer
 * membership are added the first time a draw succeeds for a layer name the canvas does not yet
 * have.
 */
using System.CodeDom;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Common.Interfaces.Common;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.File;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Canvas;

namespace PrefabPrint.Print.Drawing.Object.Load.Point
{
	public class PdfCanvasBarOnPlaneResults
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly IBuildingSelector buildingSelector;
		private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
		/// <summary>
		/// Set by CreateReactionOnCanvas on each call and read afterwards by AddTagLayer, so the
		/// two must run in that order.
		/// </summary>
		private string layerName;

		public PdfCanvasBarOnPlaneResults(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfCanvasPointLoad pdfCanvasPointLoad)
		{
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
			this.pdfCanvasPointLoad = pdfCanvasPointLoad;
		}

		public void CreateBarOnPlaneReactions()
		{
			pdfCanvasPointLoad.Clear();
			// With no shells there are no plane results to draw, so the method stops once the
			// previous drawing is cleared.
			if (!buildingSelector.Shells().SelectAll().Any())
			{
				return;
			}

			pdfCanvasPointLoad.Clear();
			foreach (var bar in buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages())
			{
				CreateBarReactions(bar);
			}
		}

		private void CreateBarReactions(IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar)
		{
			Common.Geometry.Point3D point3D = bar.Element.Placement;
			// The mark edge's 2D end point is in the bar's local frame; rotating by the element
			// quaternion and offsetting by its placement gives the global end point.
			Common.Geometry.Point3D point3D2 = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
			// Direction from start to end. For example, placement (0,0,0) and end (4,0,0) give the
			// unit vector (1,0,0).
			Common.Geometry.Point3D unitVector = new Common.Geometry.Point3D(point3D, point3D2).ConvertToUnitVector();

			foreach (ILineResult result in buildingSelector.GetReactions.GetBarOnPlaneReactions(bar))
			{
				// The node is placement plus the unit direction times result.Placement; with the
				// example above, a result at 2.5 lands at (2.5,0,0).
				Common.Geometry.Point3D nodeLocation = point3D.DeepCopy().Add(unitVector.DeepCopy().Scale(result.Placement));
				string composedBarLocalReference = buildingSelector.Bars().GetBarLoadReference(bar.Element.Guid, result.Placement);

				CreateReactionOnCanvas(nodeLocation, result.Force, LoadType.Force, composedBarLocalReference);
				CreateReactionOnCanvas(nodeLocation, result.Moment, LoadType.Moment, composedBarLocalReference);
			}
		}

		private void CreateReactionOnCanvas(Common.Geometry.Point3D nodeLocation, IForce load, LoadType loadType, string referenceName)
		{
			// The vector's length becomes the load value and its normalized form the arrow
			// direction; for (3,4,0) that is 5 and (0.6,0.8,0).
			Common.Geometry.Point3D normalVector = load.GetVector3D();
			PointLoad pointLoad = new PointLoad()
			{
				LoadType = loadType,
				Placement = nodeLocation,
				Value = normalVector.GetLength(),
				Direction = normalVector.ConvertToUnitVector()
			};

			layerName = loadType == LoadType.Force ? mechanicsLanguage.PointLoads.UppercaseFirst() : mechanicsLanguage.Moments.UppercaseFirst();
			// The button layer and tag membership are added only when Create reports success and
			// no layer with this name exists yet, so each layer name gets them once.
			if ( pdfCanvasPointLoad.Create(pointLoad, referenceName, layerName, layerName + "Tags") && !pdfBuilder.ContinueCanvas().Layer.Exists(layerName))
			{
				pdfCanvasPointLoad.AddButtonLayer(loadType, layerName);
				AddTagLayer();
			}
		}
		
		/// <summary>
		/// Groups the load layer with the shared "ForceValues" layer under "&lt;layerName&gt;Tags",
		/// all switched on.
		/// </summary>
		private void AddTagLayer()
		{
			pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
				.Name(layerName + "Tags")
				.AllOn()
				.AddLayer(layerName)
				.AddLayer("ForceValues")
				.Build();
		}
	}
}

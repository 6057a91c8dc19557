/*
 * Draws the reaction at the point where each bar crosses the currently set plane, for either the
 * selector's current load combination or every calculated combination in turn. For all
 * combinations, each one is first set on the building selector, and its Guid string becomes a
 * prefix for every layer name drawn for it. CreateReactionOnCanvas records whether any force or
 * moment arrow was drawn. After all bars are processed, those flags decide whether a button layer
 * and layer memberships are built. Clear must run before a pass so the one-time button flags are
 * re-armed and the prefix is reset.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Common.Interfaces.Common;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer.Membership;

namespace PrefabPrint.Print.Drawing.Object.Load.Point
{
	public class PdfCanvasIntersectingBarResults : IPrintLoadCombination<PdfCanvasIntersectingBarResults>, IClear<PdfCanvasIntersectingBarResults>
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly ILoadCombinationService loadCombinationService;
		private readonly IBuildingSelector buildingSelector;
		private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
		private string layerName;
		/// <summary>
		/// Raised when any force or moment arrow is drawn; read after the bar loop to decide
		/// whether that load type gets layers.
		/// </summary>
		private bool anyForceLoad;
		private bool anyMomentLoad;
		/// <summary>
		/// One-time switches re-armed by Clear; the first AddForceLoadLayers or
		/// AddMomentLayersButton call after a Clear adds an extra button and lowers the switch.
		/// </summary>
		private bool addForceLoadLayerButton;
		private bool addMomentLoadLayerButton;
		/// <summary>
		/// Prefix for layer names so each combination gets its own layers; empty after Clear, so a
		/// single-combination pass uses unprefixed names.
		/// </summary>
		private string loadCombinationGuidString;

		public PdfCanvasIntersectingBarResults(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, PdfCanvasPointLoad pdfCanvasPointLoad)
		{
			this.pdfBuilder = pdfBuilder;
			this.loadCombinationService = loadCombinationService;
			this.buildingSelector = buildingSelector;
			this.pdfCanvasPointLoad = pdfCanvasPointLoad;
		}

		public void AllLoadCombinations()
		{
			Clear();
			pdfCanvasPointLoad.Clear();
			foreach (ILoadCombination loadCombination in loadCombinationService.GetAllCalculatedToPrint())
			{
				Guid loadCombinationGuid = loadCombination.Guid;
				loadCombinationGuidString = loadCombination.Guid.ToString();
				// The selector is switched to this combination before the bars are read, so the
				// reactions and the Guid check in AddLayerMembership refer to it.
				buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
				CreateIntersectingBarReactions();
			}
		}

		public void SingleLoadCombination()
		{
			// No combination is set here; the selector's current combination is drawn, with an
			// empty layer prefix.
			Clear();
			pdfCanvasPointLoad.Clear();
			CreateIntersectingBarReactions();
		}

		private void CreateIntersectingBarReactions()
		{
			// Without shells nothing is drawn and no layers or buttons are added.
			if (!buildingSelector.Shells().SelectAll().Any())
			{
				return;
			}

			foreach (var element in buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
			{
				CreateBarReactions(element);
			}

			if (anyForceLoad)
			{
				layerName = mechanicsLanguage.PointLoads.UppercaseFirst();
				pdfCanvasPointLoad.AddButtonLayer(LoadType.Force, layerName);
				AddForceLoadLayers();
			}
			if (anyMomentLoad)
			{
				layerName = mechanicsLanguage.Moments.UppercaseFirst();
				pdfCanvasPointLoad.AddButtonLayer(LoadType.Moment, layerName);
				AddMomentLayersButton();
			}
		}

		private void CreateBarReactions(IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar)
		{
			ILineResult result = buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction(bar);
			// Bars with no intersecting reaction are skipped entirely.
			if (result is null)
			{
				return;
			}
			// The node is where the set plane cuts the segment from the bar's placement to the
			// global position of its last edge point.
			Point3D nodeLocation = buildingSelector.Location.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(
				bar.Element.Placement,
				bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));


			CreateReactionOnCanvas(nodeLocation, result.Force, LoadType.Force);
			CreateReactionOnCanvas(nodeLocation, result.Moment, LoadType.Moment);
		}
		
		private void CreateReactionOnCanvas(Point3D nodeLocation, IForce load, LoadType loadType)
		{
			// A load equal to a default Force is not drawn and does not raise the any-load flags.
			// For example, a bar with only a force gets no moment arrow.
			if (load.Equals(new Domain.Models.Dimension.FEMResult.Force()))
			{
				return;
			}

			Point3D normalVector = new Point3D(load.X, load.Y, load.Z);
			PointLoad pointLoad = new PointLoad()
			{
				LoadType = loadType,
				Placement = nodeLocation,
				Value = normalVector.GetLength(),
				Direction = normalVector.ConvertToUnitVector()
			};

			layerName = loadType == LoadType.Force ? mechanicsLanguage.PointLoads.UppercaseFirst() : mechanicsLanguage.Moments.UppercaseFirst();
			// No reference text is passed. Both the load layer and its tag layer carry the
			// combination prefix, e.g. "<guid>PointLoads" and "<guid>PointLoadsTags" when the
			// localized word is "PointLoads".
			if (pdfCanvasPointLoad.Create(pointLoad, null, loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags"))
			{
				switch (loadType)
				{
					case LoadType.Force:
						anyForceLoad = true;
						break;
					case LoadType.Moment:
						anyMomentLoad = true;
						break;
					default:
						// Only Force and Moment are handled; any other load type that draws
						// successfully throws.
						throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
				}
			}
		}
		
		private void AddForceLoadLayers()
		{
			if (addForceLoadLayerButton)
			{
				pdfCanvasPointLoad.AddButtonLayer(LoadType.Force, layerName);
				addForceLoadLayerButton = false;
			}
			AddLayerMembership();
		}

		private void AddMomentLayersButton()
		{
			if (addMomentLoadLayerButton)
			{
				pdfCanvasPointLoad.AddButtonLayer(LoadType.Moment, layerName);
				addMomentLoadLayerButton = false;
			}
			AddLayerMembership();
		}
		
		private void AddLayerMembership()
		{
			// The tag membership is started here but built last, so the combination layer can
			// still be appended below.
			IAddLayerBuilder addLayerBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
				.Name(loadCombinationGuidString + layerName + "Tags")
				.AllOn()
				.AddLayer(layerName)
				.AddLayer("ForceValues");
			// With a real combination set, a per-combination membership joining the load layer and
			// the combination's layer is also built, and the tag membership gains that layer too.
			if (buildingSelector.Loads.Get.LoadCombination().Guid != Guid.Empty)
			{
				pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
					.Name(loadCombinationGuidString + layerName)
					.AllOn()
					.AddLayer(layerName)
					.AddLayer(loadCombinationGuidString)
					.Build();
				addLayerBuilder.AddLayer(loadCombinationGuidString);
			}
			addLayerBuilder.Build();
		}

		/// <summary>
		/// Returns the same instance so calls can be chained.
		/// </summary>
		public PdfCanvasIntersectingBarResults Clear()
		{
			addForceLoadLayerButton = true;
			addMomentLoadLayerButton = true;
			loadCombinationGuidString = "";
			return this;
		}
	}
}

/*
 * Labels a storey floor plan with the extreme axial forces (ForceX) of vertical rebar anchorages,
 * grouping the labels into PDF layer memberships. CreateRebarAnchorages makes one pass per load
 * combination type, and CreateRebarAnchoragesAllLoadCombinations makes one pass per single
 * combination. Each pass loads maximum results into anchorageResults and sets LoadCombinationLayer
 * on the shared layer builder. AddRebarResults then registers the memberships, sorts the
 * anchorages into up-pointing and down-pointing lists, and draws a minimum and a maximum label for
 * each bar. The result and list fields are overwritten on every pass and are only valid once an
 * entry point has set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.StoreyFloorPlan;
namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
	public class PdfStoreyCanvasMaximumRebarAnchorageForces
	{
		private readonly IPdfBuilder pdfBuilder;

		private readonly IUnitOfWork unitOfWork;

		private readonly ILoadCombinationService loadCombinationService;

		private readonly IBuildingSelector buildingSelector;

		private IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> anchorageResults;

		private List<IAnchorage> rebarsPointingDown;

		private List<IAnchorage> rebarsPointingUp;

		private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;

		public PdfStoreyCanvasMaximumRebarAnchorageForces(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
		{
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
			this.unitOfWork = unitOfWork;
			this.loadCombinationService = loadCombinationService;
			this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
			// ElementType stays RebarAnchorage because AddLayerColumnMemberships restores it after
			// its loops.
			floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.RebarAnchorage;
		}

		public void CreateRebarAnchorages()
		{
			List<Guid> anchorageElementGuids = buildingSelector.Bars().GetRebarAnchorage().Select((IAnchorage x) => x.Truss.Element.Guid).ToList();
			foreach (LoadCombinationType loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
			{
				List<Guid> loadCombinationGuids = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType).Select((ILoadCombination x) => x.Guid).ToList();
				// One result set covers every combination of this type, so each bar's extremes are
				// taken across the whole type.
				anchorageResults = unitOfWork.BarResultRepository.GetMaximumResult(anchorageElementGuids, loadCombinationGuids);
				// The type's enum name becomes the layer, so each type gets its own memberships.
				floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationType.ToString();
				AddRebarResults();
			}
		}

		public void CreateRebarAnchoragesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
		{
			// On an AllLoadCombinationOnPage page every calculated combination is drawn in its own
			// layer. Any other page type draws only the combination currently selected on the
			// building selector.
			IEnumerable<ILoadCombination> loadCombinations = ((storeyFloorPlanEnum != StoreyFloorPlanEnum.AllLoadCombinationOnPage) ? new List<ILoadCombination>
			{
				buildingSelector.Loads.Get.LoadCombination()
			} : loadCombinationService.GetAllCalculatedToPrint());
			List<Guid> anchorageElementGuids = buildingSelector.Bars().GetRebarAnchorage().Select((IAnchorage x) => x.Truss.Element.Guid).ToList();
			foreach (ILoadCombination loadCombination in loadCombinations)
			{
				anchorageResults = unitOfWork.BarResultRepository.GetMaximumResult(anchorageElementGuids, new List<Guid> { loadCombination.Guid });
				// The combination's Guid string serves as its layer name.
				string loadCombinationLayer = loadCombination.Guid.ToString();
				floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationLayer;
				AddRebarResults();
			}
		}

		private void AddRebarResults()
		{
			// Registers the four up/down × top/bottom memberships for the current load-combination
			// layer before any label refers to them.
			floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(new List<ElementType> { ElementType.RebarAnchorage });
			RebarDirections();
			foreach (IAnchorage rebar in rebarsPointingDown)
			{
				// Bars pointing down count as bottom and bars pointing up as top.
				// AddForceConnectionPoint then derives IsUp from IsTop.
				floorLoadPlanMembershipLayerBuilder.IsTop = false;
				AddForceConnectionPoint(rebar);
			}
			foreach (IAnchorage rebar in rebarsPointingUp)
			{
				floorLoadPlanMembershipLayerBuilder.IsTop = true;
				AddForceConnectionPoint(rebar);
			}
		}

		private void AddForceConnectionPoint(IAnchorage rebar)
		{
			Point2D barCenterLocation = GetBarCenterLocation(rebar);
			IBarResultValueSelector result = anchorageResults.GetElement(rebar.Truss.Element.Guid).GetResult(ForceType.ForceX);
			// The extremes are clamped so the minimum is never positive and the maximum never
			// negative. For example, min 5 and max 12 become 0 and 12, and AddValue skips the 0.
			GuidValue guidValue = result.Value(ExtremumType.Minimum);
			if (guidValue.Value > 0.0)
			{
				guidValue.Value = 0.0;
			}
			GuidValue guidValue2 = result.Value(ExtremumType.Maximum);
			if (guidValue2.Value < 0.0)
			{
				guidValue2.Value = 0.0;
			}
			// For a top bar, the minimum goes to "Down" (red) and the maximum to "Up" (green). For
			// a bottom bar the two are swapped.
			floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
			AddValue(guidValue, barCenterLocation);
			floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
			AddValue(guidValue2, barCenterLocation);
		}

		private void AddValue(GuidValue value, Point2D placement)
		{
			// Only values whose rounded magnitude is above 1 are drawn, so 1.4 rounds to 1 and is
			// skipped, and -1.4 likewise.
			if (!(1.0 < Math.Abs(value.Value.Round(0))))
			{
				return;
			}
			string layerMembershipName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();
			// The arrowhead and text landing are at the same point. The tooltip names the
			// combination that produced the extreme, and labels that share a membership name are
			// spaced apart at a minimum distance of 3 with a margin of 2.
			pdfBuilder.ContinueCanvas().AddMultiLeader().ArrowHeadLocation(placement.X, placement.Y)
				.TextLandingPosition(placement.X, placement.Y)
				.Append(floorLoadPlanMembershipLayerBuilder.GetValueString(value.Value.Round(0)))
				.Action
				.ToolTip(unitOfWork.LoadCombinationRepository.Get(value.Guid).Name, FluentPDF.Common.Fonts.Regular)
				.AddToLayer(layerMembershipName)
				.NoOverLapGroup.AddToNoOverlapGroup(layerMembershipName)
				.SetMinimumDistance(3.0)
				.SetMargin(2.0)
				.Build()
				.FontSize(7.0)
				.Color(floorLoadPlanMembershipLayerBuilder.GetColor())
				.Build();
		}

		private static Point2D GetBarCenterLocation(IAnchorage rebar)
		{
			IElementDefinition<IBarMark> truss = rebar.Truss;
			// This is the first point of the bar's physical alignment, in element-local
			// coordinates.
			Point2D point = ((IPhysicalAlignment)truss.Mark).PhysicalAlignment.First();
			// Despite the names, these are the sine and cosine of the signed angle of the up vector
			// from global X about the vertical axis, so Atan2 gives an angle from -pi to pi.
			double dotProduct = new Point3D(1.0, 0.0, 0.0).CrossProduct(truss.Element.Quaternion.GetUpVector()).Z;
			double dotProduct2 = truss.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1.0, 0.0, 0.0));
			// For example, an up vector of (0,1,0) gives a Z of 1 and a dot of 0, so the angle is
			// pi/2.
			double angle = Math.Atan2(dotProduct, dotProduct2);
			// The placement and the alignment point are copied so that the element's own data is
			// not changed; the sum is then scaled by 10 to page units.
			return ((Point2D)truss.Element.Placement.DeepCopy()).Add(((Point2D)point.DeepCopy()).Rotate(angle)).Scale(10.0);
		}

		private void RebarDirections()
		{
			// Keeps only anchorages whose left vector is vertical, with |Z| within 1e-4 of 1.
			List<IAnchorage> verticalAnchorages = (from x in buildingSelector.Bars().GetRebarAnchorage()
				where Math.Abs(Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z) - 1.0) < Math.Pow(10.0, -4.0)
				select x).ToList();
			rebarsPointingDown = new List<IAnchorage>();
			rebarsPointingUp = new List<IAnchorage>();
			foreach (IAnchorage anchorage in verticalAnchorages)
			{
				// Anchorages whose two ends connect to the same element are not sorted.
				if (!(anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid))
				{
					IElementDefinition<IBarMark> truss = anchorage.Truss;
					LineSegment2D lineSegment = ((ILineSegment2DExtension)((IBarLocationMark)truss.Mark).Edge).GetLineSegment();
					// The local edge is transformed into global 3D using the element's quaternion
					// and placement.
					LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment().Point1(lineSegment.Point1.TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement)).Point2(lineSegment.Point2.TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement));
					// For an end that touches a shell, the direction is taken pointing away from
					// that end. A unit Z within 1e-5 of −1 means pointing down and of +1 means
					// pointing up, and other directions go into neither list. When both ends touch
					// shells, each end is tested.
					foreach (Guid shellGuid in buildingSelector.Shells().GetFEMMarks().Select((IElementDefinition<ICoverMark> x) => x.Element.Guid))
					{
						if (shellGuid == anchorage.StartConnectedElementGuid)
						{
							if (Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z + 1.0) < Math.Pow(10.0, -5.0))
							{
								rebarsPointingDown.Add(anchorage);
							}
							if (Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z - 1.0) < Math.Pow(10.0, -5.0))
							{
								rebarsPointingUp.Add(anchorage);
							}
						}
						// From the end connection the direction is reversed, running from Point2
						// to Point1.
						if (shellGuid == anchorage.EndConnectedElementGuid)
						{
							if (Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z + 1.0) < Math.Pow(10.0, -5.0))
							{
								rebarsPointingDown.Add(anchorage);
							}
							if (Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z - 1.0) < Math.Pow(10.0, -5.0))
							{
								rebarsPointingUp.Add(anchorage);
							}
						}
					}
				}
			}
		}
	}
}

/*
 * Renders a PDF table of edge reactions that carry both normal and shear load, grouped by storey.
 * Create reads the print settings into fields and sorts the segments. It then walks every storey,
 * picks the segments whose bounding-box bottom lies in it and adds one row each through CreateRow.
 * CreateRow and the tooltip helpers read the current segment from setLineLoad, so Create must set
 * it before each call. In the full-size format, when rows no longer fit, the table is closed and
 * restarted under a fresh header on a new landscape A3 page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.File;
using FluentPDF.Table;
using PrefabPrint.Print.Tables.EdgeConnections.ToolTip;
using static Common.ExtensionMethods.ExtensionMethods;

namespace PrefabPrint.Print.Tables.EdgeConnections
{
	public class CombinedNormalAndShearLoadTable
	{
		private readonly IUnitOfWork                         unitOfWork;
		private readonly IBuildingSelector                   buildingSelector;
		private readonly IPdfBuilder                         pdfBuilder;
		private readonly PdfReactionLoadHeader               pdfReactionLoadHeader;
		private readonly PdfCompressionZoneToolTip           pdfCompressionZoneToolTip;
		private readonly PdfTensionZoneToolTip               pdfTensionZoneToolTip;
		private readonly PdfSlidingZoneToolTip               pdfSlidingZoneToolTip;
		/// <summary>
		/// The segment being printed; Create sets it before each CreateRow, and CreateRow,
		/// InfoToolTip, SlidingToolTip and GetInfoType read it.
		/// </summary>
		private          ReactionSegment2D                   setLineLoad;
		private          bool                                printCalculationChecks;
		private readonly MechanicsLanguage                   mechanicsLanguage    = new MechanicsLanguage();
		private readonly PrintingLanguage                    printingLanguage     = new PrintingLanguage();
		/// <summary>
		/// The current table builder; a page break replaces it, so later rows go into the new
		/// table.
		/// </summary>
		private          ITableBuilder                       table;
		/// <summary>
		/// Page position of the drawing origin, used to place the A4 arrow targets.
		/// </summary>
		private          Point2D                             leftBottomCornerCoordinateSystem;
		/// <summary>
		/// Must be the same value the header was built with, or the element-name cell makes rows
		/// one cell longer or shorter than the header.
		/// </summary>
		private          bool                                isElementConnectionVisible;

		public CombinedNormalAndShearLoadTable(IUnitOfWork                         unitOfWork,
		                                       IBuildingSelector                   buildingSelector,
		                                       IPdfBuilder                         pdfBuilder,
		                                       PdfReactionLoadHeader               pdfReactionLoadHeader,
		                                       PdfCompressionZoneToolTip           pdfCompressionZoneToolTip,
		                                       PdfTensionZoneToolTip               pdfTensionZoneToolTip,
		                                       PdfSlidingZoneToolTip               pdfSlidingZoneToolTip)
		{
			this.unitOfWork                 = unitOfWork;
			this.buildingSelector           = buildingSelector;
			this.pdfBuilder                 = pdfBuilder;
			this.pdfReactionLoadHeader      = pdfReactionLoadHeader;
			this.pdfCompressionZoneToolTip  = pdfCompressionZoneToolTip;
			this.pdfTensionZoneToolTip      = pdfTensionZoneToolTip;
			this.pdfSlidingZoneToolTip      = pdfSlidingZoneToolTip;
		}

		public void Create(List<ReactionSegment2D> combinedForces, Point2D inputLeftBottomCornerCoordinateSystem, String layerName)
		{
			var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
			leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;
			isElementConnectionVisible       = true;

			// With fewer than two shells there are no element connections worth naming, so the
			// header and CreateRow both drop that column.
			if (buildingSelector.Shells().SelectAll().Count() < 2)
			{
				isElementConnectionVisible = false;
			}

			printCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();

			// The settings above are read before this return, so the fields are updated even when
			// no table is produced.
			if (combinedForces == null || !combinedForces.Any())
			{
				return;
			}

			// True only when every normal load is constant; the header then has no end-value
			// column, and CreateRow skips that cell to match.
			bool isForceConstant = combinedForces.All(lineLoad => lineLoad.NormalLoad.IsForceConstant());
			table       = pdfReactionLoadHeader.Create(isElementConnectionVisible, isForceConstant, true,  true,  printCalculationChecks, layerName);
			// LINQ ordering is stable, so segments that tie on every rounded key in the per-storey
			// sort below keep this bottom-then-left order.
			combinedForces = combinedForces.OrderBy(x => x.Location.GetBoundingBox2D().MinimumPoint.Y).ThenBy(x => x.Location.GetBoundingBox2D().MinimumPoint.X).ToList();

			// Counts rows already on the current page across all storeys; it is reset only on a
			// page break.
			var  spaceUsageOnSite = 0;

			foreach (var storey in unitOfWork.StoreyRepository.GetAll())
			{
				// A segment joins the storey found from its bounding-box bottom. A segment
				// matching no listed storey is never printed. Rounding to two decimals keeps tiny
				// coordinate differences from changing the order.
				var reactionSegments = combinedForces.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location.GetBoundingBox2D().MinimumPoint.Y, 3) ==
				                                                 storey.Guid)
				                                     .OrderBy(x => x.GetLineSegment().Point1.Y.Round(2))
				                                     .ThenBy(x => x.GetLineSegment().Point2.Y.Round(2))
				                                     .ThenBy(x => x.GetLineSegment().Point1.X.Round(2))
				                                     .ThenBy(x => x.GetLineSegment().Point2.X.Round(2))
				                                     .ToList();


				if (reactionSegments.Any())
				{
					// Gets the number of rows that fit on the rest of the page
					double bottomMargin = pdfBuilder.Document.GetBottomMargin() / 72 * 25.4;
					// Example: cursor at 200, bottom margin 10 mm gives floor(190 / 6.93) = 27,
					// minus 3 = 24 rows.
					var maxHeight = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) - 3;
					// In the A3 format rows already used on this page by earlier storeys reduce the
					// space, so the storey cell's row span matches what fits. Other formats never
					// break the table, so the cell spans the whole storey.
					int  amountToShow = printFormat == PrintFormat.FullSizeFormat
						? Math.Min(reactionSegments.Count, maxHeight - spaceUsageOnSite)
						: reactionSegments.Count;

					// amountToShow is zero or less when earlier storeys already filled the page.
					// No storey cell is added here; the first row then triggers a page break,
					// which adds the cell on the new page.
					if (amountToShow > 0)
					{
						table.AddLineBetween().StartIndex(0).ToLastColumn(0);
						table.AddCell(storey.Name)
						     .MaxWidth(40)
						     .RowSpan(amountToShow)
						     .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
						     .Build();
					}

					// Rows already printed for this storey, so after a break the new storey cell
					// spans only the remainder.
					var totalSize = 0;

					foreach (var lineLoad in reactionSegments)
					{
						setLineLoad = lineLoad;

						// The page breaks once it holds as many rows as fit, or at once when not
						// even one fits. Only A3 output breaks pages; other formats keep adding rows.
						if (printFormat == PrintFormat.FullSizeFormat && spaceUsageOnSite >= maxHeight)
						{
							// If table does not fit we add another page for the table
							table.AddBottomLine().HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center).AddToDocumentHere();
							pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape();
							table = pdfReactionLoadHeader.Create(isElementConnectionVisible, isForceConstant, true, true, printCalculationChecks, layerName);

							// Page height minus bottom margin
							maxHeight = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - bottomMargin) / 6.93)) - 3;
							// Example: 30 segments with 24 already printed, and 40 rows fit on the
							// new page, gives min(6, 40) = 6.
							amountToShow = Math.Min(reactionSegments.Count - totalSize, maxHeight);

							table.AddCell(storey.Name)
							     .MaxWidth(40)
							     .RowSpan(amountToShow)
							     .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
							     .Build();

							// Starts at zero; the increment below counts the row added right after
							// the break.
							spaceUsageOnSite = 0;
						}

						CreateRow(isForceConstant);
						totalSize++;
						spaceUsageOnSite++;
					}
				}
			}

			// Closes whichever table is current. If no storey matched, this closes the bare header
			// table.
			table.AddCell("").Build().AddBottomLine().AddToDocumentHere();
		}

		/// <summary>
		/// Adds cells in header order: the optional capacity icon, optional element names, four
		/// coordinates, start normal load, optional end normal load and shear. A4 output adds an
		/// arrow cell. Blue marks compression and red anything else; magnitudes are printed without
		/// sign.
		/// </summary>
		private void CreateRow(bool isForceConstant)
		{
			if (printCalculationChecks)
			{
				table.AddCell(CapacityInfo())
				     .Build();
			}

			// A segment without a shear load prints 0 in the shear column.
			var shearLoad = setLineLoad.ShearLoad?.GetShearForcePerUnitLength() ?? 0;

			var overallSize = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
			// Coordinates are measured from the minimum corner of the building's bounding box,
			// excluding anchorage.
			var startPoint = setLineLoad.Location.GetStartPoint().DeepCopy().Subtract(overallSize.MinimumPoint);
			var endPoint = setLineLoad.Location.GetEndPoint().DeepCopy().Subtract(overallSize.MinimumPoint);
			if (isElementConnectionVisible)
			{
				table.AddCell(GetElementNames(setLineLoad.ElementConnections.Select(x => x.GetElementGuid()).ToList()))
				     .MaxWidth(50)
				     .Build();
			}

			table.AddCell(startPoint.X)
			     .Build()
			     .AddCell(startPoint.Y)
			     .Build()
			     .AddCell(endPoint.X)
			     .Build()
			     .AddCell(endPoint.Y)
			     .Build()
			     .AddCell(pdfBuilder.Add.Text(Math.Abs(setLineLoad.NormalLoad.GetStartValue()))
			                        .TextStyle.Color(setLineLoad.NormalLoad.IsStartValueCompression ? FluentPDF.Enum.Color.Blue : FluentPDF.Enum.Color.Red)
			                        .Size(FluentPDF.Enum.FontSize.Scriptsize)
			                        .Return()
			                        .Build())
			     .Build();

			if (!isForceConstant)
			{
				table.AddCell(pdfBuilder.Add.Text(Math.Abs(setLineLoad.NormalLoad.GetEndValue()))
				                        .TextStyle.Color(setLineLoad.NormalLoad.IsEndValueCompression ? FluentPDF.Enum.Color.Blue : FluentPDF.Enum.Color.Red)
				                        .Size(FluentPDF.Enum.FontSize.Scriptsize)
				                        .Return()
				                        .Build())
				     .Build();
			}

			table.AddCell(Math.Abs(shearLoad))
			     .Build();

			// Midpoint = start + (end − start) × 0.5; for example, start (2,0) and end (6,4) give
			// (4,2).
			var midPoint = new Point2D(endPoint).Subtract(startPoint)
			                                      .Scale(0.5)
			                                      .Add(startPoint);

			// The print format is read again here rather than taken from Create. Only A4 output
			// gets the arrow column.
			if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
			{
				// Arrow target = origin + midpoint × 10; for example, origin (50,100) and midpoint
				// (4,2) give (90,120).
				table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(FluentPDF.Enum.Color.Green)
				                        .Build())
				     .AddArrow()
				     .ArrowTo(leftBottomCornerCoordinateSystem.X + midPoint.X * 10, leftBottomCornerCoordinateSystem.Y + midPoint.Y * 10)
				     .ArrowLineStartLocation(FluentPDF.Enum.LocationRectangle.Center)
				     .Color(FluentPDF.Enum.Color.Green)
				     .Build()
				     .Build();
			}
		}

		private FluentPDF.BlockElementAction CapacityInfo()
		{
			return pdfBuilder.Add.Images().InformationImageType(GetInfoType())
			                 .Action.ToolTip(InfoToolTip(), FluentPDF.Common.Fonts.Regular)
			                 .Build();
		}

		/// <summary>
		/// Returns null when tooltips are turned off. Otherwise it joins the compression, tension
		/// and sliding texts and removes the last character of the result.
		/// </summary>
		private string InfoToolTip()
		{
			if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
			{
				return null;
			}

			var text = pdfBuilder.Add.Text();
			// A missing connected reaction is passed on as null, so the helper receives only the
			// default values.
			text.Append(pdfCompressionZoneToolTip.DesignCompressionStressToolTip(setLineLoad.NormalLoad.DefaultReaction.Compression, setLineLoad.NormalLoad?.ConnectedReaction?.Compression));
			text.Append(pdfTensionZoneToolTip.DesignTensionStressToolTip(setLineLoad.NormalLoad.DefaultReaction.Tension, setLineLoad.NormalLoad?.ConnectedReaction?.Tension));
			text.Append(SlidingToolTip());

			var stringBuilder = text.GetStringBuilder();
			if (0 < stringBuilder.Length)
			{
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
			}

			return stringBuilder.ToString();
		}

		private System.Text.StringBuilder SlidingToolTip()
		{
			var sb = new System.Text.StringBuilder();
			// Sliding text is added only when there is a shear load, its magnitude exceeds 0.01
			// and its minimum design value is below 0.99 × 10^6. Otherwise an empty builder is
			// returned.
			if (setLineLoad.ShearLoad != null && Math.Abs(setLineLoad.ShearLoad.GetShearForcePerUnitLength()) > Math.Pow(10, -2) &&
			    setLineLoad.ShearLoad.GetMinimumDesignValue() < Math.Pow(10, 6) * 0.99)
			{
				// The operator reads load < design when capacity holds, and load > design when it
				// does not.
				string mathOperator = setLineLoad.ShearLoad.HasCapacity() ? " < " : " > ";

				sb.AppendLine(printingLanguage.Sliding + " - " + Capacity(setLineLoad.ShearLoad.HasCapacity()))
				  .AppendLine(pdfSlidingZoneToolTip.Load(setLineLoad.ShearLoad) + " " + mathOperator + " " + pdfSlidingZoneToolTip.Design(setLineLoad.ShearLoad));

				// Reinforcement advice appears only for a failing shear that is still below the
				// upper shear limit.
				if (!setLineLoad.ShearLoad.HasCapacity() && setLineLoad.ShearLoad.GetAverageAbsolute() < setLineLoad.ShearLoad.UpperShearLimit())
				{
					sb.AppendLine(printingLanguage.NeededSlidingReinforcement)
					  .AppendLine(pdfSlidingZoneToolTip.AdditionalAnchorageToolTip(setLineLoad.ShearLoad));
				}
			}

			return sb;
		}

		/// <summary>
		/// Approved when the whole segment has capacity. Information when the normal load holds and
		/// the shear is not at its upper limit. Error in every other case.
		/// </summary>
		private FluentPDF.Enum.InfoType GetInfoType()
		{
			if (setLineLoad.HasCapacity())
			{
				return FluentPDF.Enum.InfoType.Approved;
			}

			if (setLineLoad.NormalLoad.HasCapacity() && !setLineLoad.ShearLoad.IsShearLimitUpperLimit())
			{
				return FluentPDF.Enum.InfoType.Information;
			}

			return FluentPDF.Enum.InfoType.Error;
		}

		private string Capacity(bool hasCapacity)
		{
			if (!hasCapacity)
			{
				return mechanicsLanguage.Break;
			}

			return mechanicsLanguage.NoBreak;
		}


		/// <summary>
		/// Unknown GUIDs are skipped. The names are ordered by the minimum point, X first and then
		/// Y. The result is empty for none, the single name for one, and otherwise only the first
		/// and last names joined by the separator, so middle or duplicate entries are not shown.
		/// </summary>
		private String GetElementNames(IEnumerable<Guid> elementGuids)
		{
			var shells = new List<IElementDefinition<IElementMark>>();
			foreach (var guid in elementGuids)
			{
				var shell = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == guid);
				if (shell != null)
				{
					shells.Add(shell);
				}
			}

			var names = shells.OrderBy(x => x.GetMinimumPoint2D().X)
			                  .ThenBy(x => x.GetMinimumPoint2D().Y)
			                  .Select(element => element.Element.Name)
			                  .ToList();

			if (names.Count < 1)
			{
				return "";
			}

			return names.Count != 1
				       ? names.First() + " ù " + names.Last()
				       : names.First();
		}
	}
}

/*
 * Adds the edge-connection reaction sections to the PDF: first a shear-only table, then a combined
 * normal-and-shear table. Create saves the drawing origin and passes it to both table builders.
 * Either section is skipped when it has no reactions, and each starts with an unnumbered
 * subsection heading on the given layer. In the full-size format the combined section starts on a
 * new landscape A3 page.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using PrefabPrint.Print.Tables.Loads.LineLoads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Tables.EdgeConnections
{
	public class PdfReactionTables
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IPdfBuilder pdfBuilder;
		private readonly IBuildingSelector buildingSelector;
		private readonly PdfShearReactionTable pdfShearReactionTable;
		private readonly CombinedNormalAndShearLoadTable combinedNormalAndShearLoadTable;
		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
		private Point2D leftBottomCornerCoordinateSystem;

		public PdfReactionTables(
			IUnitOfWork unitOfWork,
			IPdfBuilder pdfBuilder,
			IBuildingSelector buildingSelector,
			PdfShearReactionTable pdfShearReactionTable,
			CombinedNormalAndShearLoadTable combinedNormalAndShearLoadTable)
		{
			this.unitOfWork = unitOfWork;
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
			this.pdfShearReactionTable = pdfShearReactionTable;
			this.combinedNormalAndShearLoadTable = combinedNormalAndShearLoadTable;
		}


		/// <summary>
		/// The shear table is always written before the combined table; both default to an empty
		/// layer name.
		/// </summary>
		public void Create(Point2D inputLeftBottomCornerCoordinateSystem, String parallelToAxisLayerName = "", String loadNormalToAxisLayerName = "")
		{
			leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;

			CreateTableLoadsParallelToAxis(buildingSelector.GetReactions.GetShearEdgeConnectionReactions().ToList(), parallelToAxisLayerName);
			CreateTableLoadsNormalToAxis(buildingSelector.GetReactions.GetNormalAndShearEdgeConnectionReaction().ToList(), loadNormalToAxisLayerName);
		}

		/// <summary>
		/// With no reactions the section is skipped entirely, so no heading and no blank A3 page
		/// are added.
		/// </summary>
		private void CreateTableLoadsNormalToAxis(IReadOnlyCollection<ReactionSegment2D> lineLoads, String layerName)
		{
			if (! lineLoads.Any())
			{
				return;
			}

			PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
			// The combined table breaks pages only in this format, so it starts on a fresh page to
			// have the full height available.
			if (printFormat == PrintFormat.FullSizeFormat)
			{
				pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape();
			}

			TableHeader(printingLanguage.CombinedNormalAndShearForce, layerName);
			// The list is copied because the table builder takes a List and re-sorts its own
			// reference.
			combinedNormalAndShearLoadTable.Create(lineLoads.ToList(), leftBottomCornerCoordinateSystem, layerName);
		}

		/// <summary>
		/// An empty list adds neither the heading nor the table.
		/// </summary>
		private void CreateTableLoadsParallelToAxis(IReadOnlyCollection<ReactionShearLoad2D> lineLoads, String layerName)
		{
			if (! lineLoads.Any())
			{
				return;
			}

			TableHeader(mechanicsLanguage.ShearLoad.UppercaseFirst(), layerName);
			pdfShearReactionTable.Create(lineLoads, leftBottomCornerCoordinateSystem, layerName);
		}

		/// <summary>
		/// A null heading becomes empty text. Section numbering and the bookmark are removed so the
		/// heading appears only as a label on the layer.
		/// </summary>
		private void TableHeader(String content, String layerName)
		{
			pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.SubSection)
			          .Text(content ?? "")
			          .AddToLayer(layerName)
			          .RemoveSectionNumberAndBookmark(true)
			          .AddToDocumentHere();
		}
	}
}

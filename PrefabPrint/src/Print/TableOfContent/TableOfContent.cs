/*
 * Builds the table-of-contents page of the printed report as a two-column table of chapter rows
 * and indented sub-rows, each linking to a named destination elsewhere in the PDF. Build drives
 * everything: it checks the print settings, numbers chapters with the running headerIndex field,
 * and appends rows to the shared table field, which FloorPlanSections and CreateInformationHeader
 * also write into. For storeys and elevation planes, Build first points buildingSelector at a
 * location, and the helpers then query shells, bars, loads and reactions through that same
 * selector, so the selector must be set before each helper call. The remaining private and public
 * helpers derive per-plane summaries: element counts for tooltips, a utilization status icon, load
 * resultants per load combination, and element self-weights from density, geometry and 9.81.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.ActionsOnStructures;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.EquilibriumPdf;
using Domain.Language.Instruction;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Material;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.StoreyFloorPlan;
using PrefabPrint.Print.Summary.Text;
using Domain.UnitOfWork;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.TableOfContent
{
    public class TableOfContent
    {
        /// <summary>
        /// Localized text sources for every heading and tooltip label; each instance creates its
        /// own rather than receiving them through the constructor.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly InstructionLanguage instructionLanguage = new InstructionLanguage();
        private readonly EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();
        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage =
            new ActionsOnStructuresLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        /// <summary>
        /// Shared, stateful selection: its location, and its load combination in
        /// LoadInLoadCombinations, are set by one method and read by others, so the order of calls
        /// determines which storey or plane a query covers.
        /// </summary>
        private readonly IBuildingSelector buildingSelector;
        private readonly IMaterialService materialService;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly PdfShellUtilization pdfShellUtilization;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfIcons pdfIcons;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        /// <summary>
        /// The outer contents table, created in Build after the early return, so it stays null when
        /// the table of contents is switched off; FloorPlanSections and the elevation loop append
        /// rows to it.
        /// </summary>
        private FluentPDF.Table.ITableBuilder table;
        /// <summary>
        /// Reset to true at the start of every SetUtilizationIcon call and only read there, so it
        /// carries no state between planes.
        /// </summary>
        private bool sufficientCapacityPlane;
        /// <summary>
        /// Current chapter number; sub-rows written by FloorPlanSections and
        /// CreateInformationHeader use it as the prefix in "headerIndex.n".
        /// </summary>
        private int headerIndex;

        public TableOfContent(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService,
            IPrintTimeEstimation printTimeEstimation, Domain.UnitOfWork.IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector, IMaterialService materialService,
            IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager,
            IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager,
            PdfShellUtilization pdfShellUtilization, PdfCanvasElevation pdfCanvasElevation, PdfIcons pdfIcons,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.printTimeEstimation = printTimeEstimation;
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.materialService = materialService;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            this.pdfShellUtilization = pdfShellUtilization;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfIcons = pdfIcons;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        ///     Sets correct reference in text and bookmarks for printed chapter
        /// </summary>
        public void Build(List<Plane> planes)
        {
            // The page break and the icon images are added before the settings check, so they
            // happen even when no table of contents is printed.
            pdfBuilder.Add.Page().NewPage();
            pdfIcons.AddIconAsImagesToPdf();
            if (!(unitOfWork.PrintSettingsRepository.GetPrintTableOfContents()))
            {
                return;
            }
            // Timing starts only after the early return; Finish at the end is reached on the same
            // path, so start and finish stay paired.
            printTimeEstimation.TableOfContent().StartIteration();
            pdfBuilder.Add.Section().Text(
                $"{defaultLanguage.TableOfContents.UppercaseFirst()} / {defaultLanguage.Summary.UppercaseFirst()}").RemoveSectionNumber(true).AddToDocumentHere();
            // Column 1 (width 5) is an indent gutter and column 2 (width 170) holds text; chapter
            // rows span both columns, while sub-rows call SkipCells(1) so they land in the second
            // column and appear indented.
            table = pdfBuilder.Add.Table().AddColumn().Width(5).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(170).TextAlignment(HorizontalAlignment.Center).Build();
            // Instruction is chapter 1 and Load combinations chapter 2; every optional chapter
            // below increments headerIndex just before its row, so skipped chapters leave no gap
            // in the numbering.
            headerIndex = 1;
            table.AddCell(pdfBuilder.Add
                    .Text($"{headerIndex}  {instructionLanguage.Instruction}").TextStyle.Size(FontSize.Scriptsize)
                    .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("InstructionChapter")
                .ColumnSpan(2).SetMargin(0).SetPadding(0).Build();
            headerIndex++;
            table.AddCell(pdfBuilder.Add
                    .Text($"{headerIndex}  {mechanicsLanguage.LoadCombinations}").TextStyle.Size(FontSize.Scriptsize)
                    .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("LoadCombinationChapter")
                .ColumnSpan(2).SetMargin(0).SetPadding(0).Build();
            
            // The floor-plan chapter row depends on AnyPrintFloorPlan, while the per-storey rows
            // additionally need GetPrintFloorPlan; FloorPlanSections runs in either case and
            // continues the sub-numbering.
            if (unitOfWork.PrintSettingsRepository.AnyPrintFloorPlan())
            {
                headerIndex++;
                table.AddCell(pdfBuilder.Add
                    .Text($"{headerIndex}  {architectureLanguage.FloorPlans.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                    .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                    .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("FloorPlanChapter")
                    .ColumnSpan(2).SetMargin(0).SetPadding(0).Build();                

                // Sub-numbering starts at 1 and counts only storeys that get a row. Example:
                // chapter 3, storeys A (has shells), B (empty), C (has bars) give 3.1 A and 3.2 C,
                // and FloorPlanSections then starts at 3.3.
                int floorPlanTableIterator = 1;

                if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
                {
                    foreach (var storey in unitOfWork.StoreyRepository.GetAll())
                    {                        
                        // Clear resets any previous selection before the location is set to this
                        // storey's horizontal plane; the Shells and Bars queries on the next line
                        // read that location.
                        buildingSelector.Clear().Location.Set.StoreyHorizontalPlane(storey.Guid);                        

                        // A storey with neither shells nor bars gets no row and does not advance
                        // floorPlanTableIterator.
                        if (buildingSelector.Shells().SelectAll().Any() || buildingSelector.Bars().SelectAll().Any())
                        {

                            // The link target is the storey Guid followed by the enum value's
                            // text, so one destination name exists per storey.
                            table.SkipCells(1).AddCell(pdfBuilder.Add
                                    .Text($"{headerIndex}.{floorPlanTableIterator}  {storey.Name}").TextStyle.Size(FontSize.Tiny)
                                    .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                                .SetMargin(0).SetPadding(0).Action.ReferenceTo($"{storey.Guid}{StoreyFloorPlanEnum.FloorPlan}")
                                .Build();
                            floorPlanTableIterator += 1;
                        }
                    }
                }
                FloorPlanSections(floorPlanTableIterator);
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                headerIndex++;
                table.AddCell(pdfBuilder.Add
                    .Text($"{headerIndex}  {architectureLanguage.Elevations.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                    .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                    .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("ElevationsChapter")
                    .ColumnSpan(2).SetMargin(0).SetPadding(0).Build();
                
                
                // Starts at 0 and is incremented before use, so the first plane is numbered
                // headerIndex.1.
                var tableIterator = 0;
                foreach(var plane in planes)
                {
                    tableIterator++;
                    // The selector must point at this plane before CreateInformationHeader and
                    // Reference.Plane() run, because both read the current selection.
                    buildingSelector.Location.Set.Plane(plane).SetLocation(false);
                    // Each elevation sub-row is a nested four-column table placed in the second
                    // column; the link target is the selector's reference name for the current
                    // plane.
                    table.SkipCells(1).AddCell(CreateInformationHeader(tableIterator)).Action
                        .ReferenceTo(buildingSelector.Reference.Plane()).Build();
                }          
            }
            
            if (unitOfWork.PrintSettingsRepository.GetPrintBeams())
            {
                // The Beams chapter row is added, and its number used, only when at least one beam
                // element is marked as printed.
                if (elementJoinedMarkService.GetBeamColumnElements().Any(x => x.Mark.Type == ElementType.Beam && x.Element.IsElementPrinted))
                {
                    headerIndex++;
                    table.AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}  {buildingElementsLanguage.Beams.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                        .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("BeamsChapter")
                        .ColumnSpan(2).SetMargin(0).SetPadding(0).Build(); 
                }
            }
            if (unitOfWork.PrintSettingsRepository.GetPrintColumns())
            {
                // Same rule as for beams, filtered on column elements.
                if (elementJoinedMarkService.GetBeamColumnElements().Any(x => x.Mark.Type == ElementType.Column && x.Element.IsElementPrinted))
                {
                    headerIndex++;
                    table.AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}  {buildingElementsLanguage.Columns.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                        .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("ColumnsChapter")
                        .ColumnSpan(2).SetMargin(0).SetPadding(0).Build(); 
                }
            }
            if (unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
            {
                // Fictitious bars come from their own service query rather than from the
                // beam/column list.
                if (elementJoinedMarkService.GetFictitiousBarElements().Any(x => x.Element.IsElementPrinted))
                {
                    headerIndex++;
                    table.AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}  {buildingElementsLanguage.FictitiousBars.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                        .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("FictitiousBarsChapter")
                        .ColumnSpan(2).SetMargin(0).SetPadding(0).Build(); 
                }                
            }
            // Incremented whether or not the equilibrium check is printed; no later row reads
            // headerIndex, so the numbering shown is unaffected.
            headerIndex++;
            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                // One chained call writes the chapter row spanning both columns, then three
                // sub-rows (.1 self-weight, .2 load cases, .3 load combinations), each preceded by
                // SkipCells(1) to fall into the text column.
                table.AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}  {equilibriumPdfLanguage.EquilibriumCheck.UppercaseFirst()}").TextStyle.Size(FontSize.Scriptsize)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                    .TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo("EquilibriumControl")
                    .ColumnSpan(2).SetMargin(0).SetPadding(0).Build().SkipCells(1)
                    .AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.1 {mechanicsLanguage.Characteristic.UppercaseFirst()} {actionsOnStructuresLanguage.SelfWeight}")
                        .TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build()).SetMargin(0).SetPadding(0).Action
                    .ReferenceTo("weightEquilibrium").Build().SkipCells(1)
                    .AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.2 {mechanicsLanguage.Characteristic.UppercaseFirst()} {mechanicsLanguage.LoadCase}")
                        .TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build()).SetMargin(0).SetPadding(0).Action
                    .ReferenceTo("CharacteristicLoadCases").Build().SkipCells(1)
                    .AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.3 {mechanicsLanguage.LoadCombinations.UppercaseFirst()}")
                        .TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build()).SetMargin(0).SetPadding(0).Action
                    .ReferenceTo("LoadCombinationControl").Build();
            }

            // The table is placed in the document only after all rows exist; the following A4
            // portrait page separates it from the next chapter.
            table.SetMargin(0).SetPadding(0).HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            printTimeEstimation.TableOfContent().Finish();
        }

        /// <summary>
        /// Builds one elevation row: label (98), shell summary (26), bar summary (22) and status
        /// icon (14). The label shows the grid-line name when the selected plane lies on a grid
        /// line, and a generic elevation word otherwise.
        /// </summary>
        private iText.Layout.Element.IBlockElement CreateInformationHeader(int index)
        {
            var gridLine = buildingSelector.Location.Get.IsOnGridLine();
            string gridLineString = gridLine == null
                ? architectureLanguage.Elevation.UppercaseFirst()
                : $"{architectureLanguage.GridLine.UppercaseFirst()} {gridLine.GetGridLineName()}";

            FluentPDF.Table.ITableBuilder tableISection = pdfBuilder.Add.Table()
                .AddColumn().Width(98).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(26).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(22).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(14).TextAlignment(HorizontalAlignment.Center)
                .Build().AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.{index} {gridLineString}").TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build()).SetMargin(0).SetPadding(0).Build();

            // When the plane has no FEM shell marks, the cell is skipped rather than left out, so
            // the bar summary and icon stay in columns 3 and 4.
            if (buildingSelector.Shells().GetFEMMarks().Any())
            {
                // The cell shows a wall icon with the shell count, and the tooltip lists counts by
                // shell type.
                tableISection.AddCell(CreateShellTable())
                    .Action.ToolTip(ShellToolTip(), Fonts.Regular).SetMargin(0).SetPadding(0).Build();
            }
            else
            {
                tableISection.SkipCells(1);
            }

            // Same column-keeping skip for bars; BarToolTip is only reached here when SelectAll
            // finds bars.
            if (buildingSelector.Bars().SelectAll().Any())
            {
                tableISection.AddCell(CreateBarTable())
                    .Action.ToolTip(BarToolTip(), Fonts.Regular).SetMargin(0).SetPadding(0).Build();
            }
            else
            {
                tableISection.SkipCells(1);
            }

            // The status icon always fills the fourth column; its result depends on the plane
            // currently set on buildingSelector.
            return tableISection.AddCell(SetUtilizationIcon())
                .SetMargin(0).SetPadding(0).Build().HorizontalAlignment(HorizontalAlignment.Center).SetMargin(0)
                .SetPadding(0).Build();
        }

        /// <summary>
        /// Adds up to two floor-plan sub-rows after the storey rows, numbered from startIndex.
        /// Example: startIndex 3 with both settings on gives 3.3 Load combinations and 3.4 Maximum
        /// load combination type.
        /// </summary>
        private void FloorPlanSections(int startIndex)
        {
            int tableIterator = startIndex;
            // Either load-combination floor-plan mode produces the same single row pointing to one
            // destination.
            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage() || unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                table.SkipCells(1).AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.{tableIterator}  {mechanicsLanguage.LoadCombinations.UppercaseFirst()}").TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                    .SetMargin(0).SetPadding(0).Action.ReferenceTo("LoadCombinationFloorPlanChapter")
                    .Build();
                tableIterator++;
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                table.SkipCells(1).AddCell(pdfBuilder.Add
                        .Text($"{headerIndex}.{tableIterator}  {printingLanguage.MaximumLoadCombinationType.UppercaseFirst()}").TextStyle.Size(FontSize.Tiny)
                        .Color(FluentPDF.Enum.Color.PribeDex).Return().Build())
                    .SetMargin(0).SetPadding(0).Action.ReferenceTo("MaximumLoadCombinationFloorPlanChapter")
                    .Build();
                tableIterator++;
            }
        }
        
        /// <summary>
        /// Builds a tooltip that pairs each load value with the load combination at the same index
        /// in GetAllCalculatedToPrint, so loads must follow that order and must not outnumber the
        /// combinations. The last pair is appended without a trailing line break; with an empty
        /// list, loads.Count - 1 is -1, so the method expects at least one load.
        /// </summary>
        private StringBuilder LoadToolTip(IReadOnlyList<double> loads)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<ILoadCombination> loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            for (int i = 0; i < loads.Count - 1; i++)
            {
                stringBuilder.AppendLine(loadCombinations[i].Name)
                    .AppendLine($"{loads[i].Round()}");                
            }
            stringBuilder.AppendLine(loadCombinations[loads.Count - 1].Name)
                .Append($"{loads[loads.Count-1].Round()}");
            return stringBuilder;
        }

        /// <summary>
        /// Builds a small two-column cell: a right arrow for horizontal loads, an up arrow
        /// otherwise, followed by the load range. Max and Min require a non-empty sequence.
        /// </summary>
        private iText.Layout.Element.IBlockElement CreateLoadTable(IEnumerable<double> loads, bool horizontalLoad)
        {
            FluentPDF.Table.ITableBuilder table = pdfBuilder.Add.Table()
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Right)
                .AddColumn().Width(33).TextAlignment(HorizontalAlignment.Center).Build().SetMargin(0).SetPadding(0);
            if (horizontalLoad)
            {
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight().Build()).SetMargin(0)
                    .SetPadding(0).Build();
            }
            else
            {
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp().Build()).SetMargin(0)
                    .SetPadding(0).Build();
            }

            // Reuses the sequence when it is already an array, so it is not enumerated twice by
            // Max and Min.
            var loadsArray = loads as double[] ?? loads.ToArray();
            var max = loadsArray.Max();
            var min = loadsArray.Min();

            // Values within 0.1 of each other are shown as one number. Example: 5.02 and 4.98
            // differ by 0.04 and show a single value, while 5.3 and 4.9 show as "max / min".
            if (Math.Abs(max - min) < Math.Pow(10,-1))
            {
                return
                    table.AddCell(max.Round()).SetMargin(0).SetPadding(0).Build()
                        .Build();
            }
            
            return table.AddCell($"{max.Round()} / {min.Round()}").SetMargin(0).SetPadding(0).Build()
                        .Build();

        }

        /// <summary>
        /// Returns Error when edge-connection compression, tension or rebar anchorage utilization
        /// exceeds 1; otherwise Warning when shear exceeds 1.001, else Approved. Example:
        /// compression 0.8, tension 1.0, anchorage 0.9 pass (exactly 1 is allowed), and shear
        /// 1.0005 still gives Approved.
        /// </summary>
        private iText.Layout.Element.IBlockElement SetUtilizationIcon()
        {
            sufficientCapacityPlane = true;

            // Utilization lookups are limited to the Guids of the FEM shells in the current plane
            // selection.
            List<Guid> femMarks = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList();

            var compression = designEdgeConnectionCapacityUtilizationManager.GetCompression()
                .GetMaximumUtilization(femMarks);
            if (1 < compression)
            {
                sufficientCapacityPlane = false;
            }

            var tension = designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(femMarks);
            if (1 < tension)
            {
                sufficientCapacityPlane = false;
            }

            var anchorage = anchorageCapacityUtilizationManager.MaximumUtilizationAllLoadCombinations(buildingSelector.Bars().GetRebarAnchorage());
            if ( 1 < anchorage)
            {
                sufficientCapacityPlane = false;
            }

            // Shear is only checked when the other three checks passed, so an Error is never
            // downgraded to Warning.
            if (sufficientCapacityPlane)
            {
                var shear = designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilization(femMarks);
                return 1.001 < (shear)
                    ? pdfBuilder.Add.Images().InformationImageType(InfoType.Warning).Build().Build()
                    : pdfBuilder.Add.Images().InformationImageType(InfoType.Approved).Build().Build();
            }

            return pdfBuilder.Add.Images().InformationImageType(InfoType.Error).Build().Build();
        }

        /// <summary>
        /// Switches the selector's load combination to each printable combination in turn and
        /// collects the plane's load resultant for each, in the same order LoadToolTip uses for
        /// names; afterwards the selector is left on the last combination.
        /// </summary>
        private List<Point2D> LoadInLoadCombinations()
        {
            List<Point2D> points = new List<Point2D>();
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                points.Add(GetLoadLoadCombination());                    
            }

            return points;
        }

        /// <summary>
        /// Wall icon next to the number of all shells in the current selection, which can differ
        /// from the FEM-mark count used to decide whether this cell appears.
        /// </summary>
        private iText.Layout.Element.IBlockElement CreateShellTable()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(12).TextAlignment(HorizontalAlignment.Right)
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Center)
                .Build().SetMargin(0).SetPadding(0).AddCell(pdfIcons.WallIcon.GetDefaultIcon()).SetMargin(0)
                .SetPadding(0).Build().AddCell(buildingSelector.Shells().SelectAll().Count())
                .SetMargin(0).SetPadding(0).Build().Build();
        }

        /// <summary>
        /// Beam icon next to the number of all bars in the current selection.
        /// </summary>
        private iText.Layout.Element.IBlockElement CreateBarTable()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(8).TextAlignment(HorizontalAlignment.Right)
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Center)
                .Build().SetMargin(0).SetPadding(0).AddCell(pdfIcons.BeamIcon.GetDefaultIcon()).SetMargin(0)
                .SetPadding(0).Build().AddCell(buildingSelector.Bars().SelectAll().Count())
                .SetMargin(0).SetPadding(0).Build().Build();
        }

        /// <summary>
        /// Lists a label line and a count line for each shell type with a nonzero count, then cuts
        /// at the last line break. Example: only 3 walls gives "Walls:\n3\n", trimmed to
        /// "Walls:\n3"; with no counts it returns an empty string.
        /// </summary>
        private string ShellToolTip()
        {
            StringBuilder stringBuilder = new StringBuilder();
            int covers = buildingSelector.Shells().GetCovers().Count();
            int walls = buildingSelector.Shells().GetWalls().Count();
            int plates = buildingSelector.Shells().GetPlates().Count();
            int profiledPlates = buildingSelector.Shells().GetProfiledPlates().Count();
            if (0 < covers)
                stringBuilder.AppendLine(elementTypesLanguage.Covers + ":")
                    .AppendLine(covers.ToString());
            if (0 < walls)
                stringBuilder.AppendLine(elementTypesLanguage.Walls + ":")
                    .AppendLine(walls.ToString());
            if (0 < plates)
                stringBuilder.AppendLine(elementTypesLanguage.Plates + ":")
                    .AppendLine(plates.ToString());
            if (0 < profiledPlates)
                stringBuilder.AppendLine(elementTypesLanguage.ProfiledPlate + ":")
                    .AppendLine(profiledPlates.ToString());

            var finalString = stringBuilder.ToString();
            if (string.IsNullOrEmpty(finalString))
            {
                return "";
            }
            return finalString.Substring(0, finalString.LastIndexOf(Environment.NewLine, StringComparison.Ordinal));
        }

        /// <summary>
        /// Columns and beams are counted both on the plane and intersecting it, and fictitious bars
        /// likewise. When every count is zero it returns null; otherwise the last line break is
        /// trimmed as in ShellToolTip.
        /// </summary>
        private string BarToolTip()
        {
            StringBuilder stringBuilder = new StringBuilder();
            int connections = buildingSelector.Bars().GetRebarAnchorage().Count();
            int fictitious = buildingSelector.Bars().GetAllFictitiousBars().Count() +
                             buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane().Count();
            int numberOfColumns = buildingSelector.Bars().GetColumns().Count() +
                        buildingSelector.Bars().GetBarsIntersectingSetPlane().Count(x => x.Mark.Type == ElementType.Column);
            int numberOfBeams = buildingSelector.Bars().GetBeams().Count() +
                          buildingSelector.Bars().GetBarsIntersectingSetPlane().Count(x => x.Mark.Type == ElementType.Beam);
            int trusses = buildingSelector.Bars().GetNotAnchorageTrusses().Count();
            if (connections + fictitious + numberOfColumns + numberOfBeams + trusses == 0)
            {
                return null;
            }

            if (0 < numberOfBeams)
                stringBuilder.AppendLine(elementTypesLanguage.Beams + ":")
                    .AppendLine(numberOfBeams.ToString());
            if (0 < numberOfColumns)
                stringBuilder.AppendLine(elementTypesLanguage.Columns + ":")
                    .AppendLine(numberOfColumns.ToString());
            if (0 < fictitious)
                stringBuilder.AppendLine(elementTypesLanguage.FictitiousBar + ":")
                    .AppendLine(fictitious.ToString());
            if (0 < trusses)
                stringBuilder.AppendLine(elementTypesLanguage.Trusses + ":")
                    .AppendLine(trusses.ToString());
            if (0 < connections)
                stringBuilder.AppendLine(mechanicsLanguage.TrussConnections.UppercaseFirst() + ":")
                    .AppendLine(connections.ToString());
            
            var finalString = stringBuilder.ToString();
            return finalString.Substring(0, finalString.LastIndexOf(Environment.NewLine, StringComparison.Ordinal));
        }

        /// <summary>
        /// Sums the 2D resultant (x, y) of everything acting on the selected plane for the selected
        /// load combination: point loads and intersecting-bar reactions rotated into the plane by
        /// the location quaternion, line loads along their direction or clockwise normal scaled by
        /// their resultant, and self-weights subtracted from y after scaling by the self-weight
        /// partial coefficient.
        /// </summary>
        private Point2D GetLoadLoadCombination()
        {
            double x = 0;
            double y = 0;
            foreach (IPointLoad pointLoad in buildingSelector.Loads.Get.PointLoads())
            {
                Point2D sumLoad = pointLoad.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion(), 3);
                x += sumLoad.X;
                y += sumLoad.Y;
            }

            foreach (LoadParallelToLine2D lineLoad in buildingSelector.Loads.Get.LineLoads2DParallelToAxis())
            {
                // Direction times resultant splits the line load into components. Example:
                // direction (0.6, 0.8) with resultant 10 adds 6 to x and 8 to y.
                Point2D unitDirection = lineLoad.Location.GetDirection();
                var load = lineLoad.GetResultant();
                x += unitDirection.X * load;
                y += unitDirection.Y * load;
            }

            foreach (NormalLineLoad2D lineLoad in buildingSelector.Loads.Get.LineLoadsNormalToAxis())
            {
                // The normal is the clockwise perpendicular of the start-to-end vector, made unit
                // length, so reversing a line's start and end flips the load's sign.
                Point2D unitNormalVector = new Point2D(lineLoad.GetStartPoint(), lineLoad.GetEndPoint())
                    .GetPerpendicularClockwise().ConvertToUnitVector();
                var load = lineLoad.GetResultant();
                x += unitNormalVector.X * load;
                y += unitNormalVector.Y * load;
            }

            foreach (var shell in buildingSelector.Shells().GetSlabMarks())
            {
                // Slab marks resolve to the ISlabMark overload, which multiplies by thickness;
                // fictitious shells on the next loop resolve by static type to the
                // IFictitiousShellMark overload.
                y -= GetWeightShellElement(shell.Mark) * buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            foreach (var fictitiousShell in buildingSelector.Shells().GetFictitiousShells())
            {
                y -= GetWeightShellElement(fictitiousShell.Mark) *
                     buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            foreach (var barOnPlane in buildingSelector.Bars().GetBarsOnPlane())
            {
                y -= GetWeightBarElement(barOnPlane.Mark) *
                     buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            foreach (var bar in buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
            {
                Domain.Models.Dimension.FEMResult.IForce force = buildingSelector.GetReactions
                    .GetBarIntersectingOnPlaneReaction(bar)?.Force;

                // Null forces and forces equal to a default Force are skipped, so a zero vector is
                // never turned into a unit direction.
                if (force != null && !force.Equals(new Domain.Models.Dimension.FEMResult.Force()))
                {
                    // The reaction becomes a point load whose magnitude and unit direction
                    // reproduce the force, so it can be projected with the same rotation used for
                    // ordinary point loads.
                    Point3D unitForce = new Point3D(force.X, force.Y, force.Z);
                    IPointLoad load = new Domain.Models.Dimension.Loads.PointLoad.PointLoad
                    {
                        LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                        Value = unitForce.GetLength(),
                        Direction = unitForce.ConvertToUnitVector()
                    };
                    Point2D sumLoad = load.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion(), 3);
                    x += sumLoad.X;
                    y += sumLoad.Y;
                }
            }

            return new Point2D(x, y);
        }

        /// <summary>
        /// Weight = density × plan area × thickness × 9.81, with density taken from the mark's
        /// material. Example: density 2500, area 10, thickness 0.2 gives 2500 × 2 × 9.81 = 49050.
        /// Marks typed FictitiousBar weigh 0.
        /// </summary>
        public double GetWeightShellElement(Domain.Models.Dimension.Mark.Slabs.ISlabMark shell)
        {
            if (shell.Type == ElementType.FictitiousBar)
                return 0;
            double density = materialService.GetDensity(unitOfWork.MaterialRepository.Get(shell.Material));
            double area = shell.Geometry.Area() * shell.Thickness;
            return density * area * 9.81;
        }

        /// <summary>
        /// Volume is the mean of the start and end section areas times the edge length, and density
        /// comes from the first material listed for the start section. Example: areas 0.1 and 0.2
        /// over length 4 give 0.6. Bars typed External weigh 0.
        /// </summary>
        public double GetWeightBarElement(Domain.Models.Dimension.Mark.Bars.IBarMark bar)
        {
            if (bar.Type == ElementType.External)
                return 0;
            IEnumerable<Guid> materials = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection);
            double density = materialService.GetDensity(unitOfWork.MaterialRepository.Get(materials.First()));
            double area = (unitOfWork.SectionRepository.Get(bar.StartSection).Geometry.Area() + unitOfWork.SectionRepository.Get(bar.EndSection).Geometry.Area()) / 2 * bar.Edge.GetLength();
            return density * area * 9.81;
        }
        
        /// <summary>
        /// Unlike the slab overload, no thickness factor is applied: the mark's own density is
        /// multiplied directly by the geometry area and 9.81.
        /// </summary>
        public double GetWeightShellElement(IFictitiousShellMark fictitiousShellMark)
        {
            if (fictitiousShellMark.Type == ElementType.FictitiousBar)
                return 0;
            double density = fictitiousShellMark.Density;
            double area = fictitiousShellMark.Geometry.Area();
            return density * area * 9.81;
        }
    }
}

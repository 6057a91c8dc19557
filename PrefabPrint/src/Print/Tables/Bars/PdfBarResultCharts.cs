/*
 * Turns bar analysis results into force and moment charts in a PDF, one chapter each for beams,
 * columns and fictitious bars. CreateBarGraphs runs the three chapters in turn, and each chapter
 * is gated by a print setting. Each chapter picks the printed elements of its kind, sets the
 * progress iterator and calls Print, which adds the chapter heading and loads the bars and load
 * combinations into a BarResultsService. Create then fetches six result series sets once, keeps
 * the current bar's slices in shared fields, and hands them to the page builders. Those builders
 * draw either one page per load combination or one max/min envelope page per bar, or both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using PrefabPrint.Print.Dialog;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.Language.BuildingElements;
using Domain.Models.Dimension.BarResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Loads;
using FluentPDF.File;
using Domain.UnitOfWork;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using FluentPDF.Chart;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.Text.Sections;
using PrefabPrint.Services.Bars;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Tables.Bars
{
    public class PdfBarResultCharts
    {
        /// <summary>
        /// Localized text sources for headings, axis labels and legend labels.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();

        private readonly IUnitOfWork unitOfWork;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Assigned by each Create* method before Print, because Create calls StartIteration and
        /// Finish on it.
        /// </summary>
        private IProgressStartFinish progressDialogIterator;
        /// <summary>
        /// Passed unchanged to MergeGraphAreaTolerance on every chart.
        /// </summary>
        private const double MergeAreaTolerance = 0.2;
        /// <summary>
        /// Axis number intervals shared by both charts on every page.
        /// </summary>
        private const double XInterval = 0.01;
        private const double YInterval = 0.01;
        /// <summary>
        /// Chart style switches used on every series: points hidden, peak leaders shown, peak
        /// graphs in the series colour, Y axis mirrored.
        /// </summary>
        private const bool ShowPoints = (bool) false;
        private const bool ShowPeaksLeader = (bool) true;
        private const bool ShowPeakGraphs = (bool) true;
        private const bool MirrorYAxis = (bool) true;
        private const Color GridColor = Color.Teal;
        /// <summary>
        /// Reset to false for each bar in Create and set true after the first load-combination
        /// page, so the bar subsection heading appears once per bar.
        /// </summary>
        private bool loadHeaderPrinted;
        /// <summary>
        /// Per-bar slices rebuilt in Create for each bar; each entry is one result series for one
        /// load combination, identified by its first item's guids.
        /// </summary>
        private List<IEnumerable<BarResult>> elementNormalForces;
        private List<IEnumerable<BarResult>> elementShearForcesInY;
        private List<IEnumerable<BarResult>> elementShearForcesInZ;
        private List<IEnumerable<BarResult>> elementTorsion;
        private List<IEnumerable<BarResult>> elementMomentAroundY;
        private List<IEnumerable<BarResult>> elementMomentAroundZ;

        /// <summary>
        /// Stores the injected services; no work happens until CreateBarGraphs.
        /// </summary>
        public PdfBarResultCharts(IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IPdfBuilder pdfBuilder,ILoadCombinationService loadCombinationService,IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Chapters are appended in this fixed order: beams, then columns, then fictitious bars.
        /// </summary>
        public void CreateBarGraphs()
        {
            CreateBeams();
            CreateColumns();
            CreateFictitiousBars();
        }

        private void CreateBeams()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintBeams()) return;
            // Only the beam chapter writes a blank line first, which separates the graph messages
            // from earlier progress text.
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(printingLanguage.BarGraphs);
            // A fresh result service is built per chapter, so bars and combinations from an
            // earlier chapter are not carried over.
            var barResultService = new BarResultsService(unitOfWork, IoC.Get<IElementJoinedMarkService>(), IoC.Get<IJoinLoads>(), IoC.Get<IBarService>());
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Keeps only printed beams and sorts them by name; Print sorts them again with its own
            // key.
            var bars = elementJoinedMarkService.GetBeamColumnElements().Where(x => x.Mark.Type == ElementType.Beam).Where(x => x.Element.IsElementPrinted).Select(x => x.CastElementDefinition<IBarLocationMark>()).OrderBy(x => x.Element.Name).ToList();
            // Must run before Print, because Create uses this iterator for every bar.
            progressDialogIterator = printTimeEstimation.BeamGraphs();
            Print(barResultService, bars, loadCombinations, buildingElementsLanguage.Beams, "BeamsChapter");
        }

        private void CreateColumns()
        {
            // Same flow as CreateBeams, filtered to columns.
            if (!unitOfWork.PrintSettingsRepository.GetPrintColumns()) return;
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.ColumnGraphs);
            var barResultService = new BarResultsService(unitOfWork, IoC.Get<IElementJoinedMarkService>(), IoC.Get<IJoinLoads>(), IoC.Get<IBarService>());
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            var bars = elementJoinedMarkService.GetBeamColumnElements().Where(x => x.Mark.Type == ElementType.Column).Where(x =>  x.Element.IsElementPrinted ).Select(x => x.CastElementDefinition<IBarLocationMark>()).OrderBy(x => x.Element.Name).ToList();
            progressDialogIterator = printTimeEstimation.ColumnGraphs();
            Print(barResultService, bars, loadCombinations, buildingElementsLanguage.Columns, "ColumnsChapter");
        }

        private void CreateFictitiousBars()
        {
            // Same flow as CreateBeams, but the elements come from the fictitious-bar query with
            // no type filter.
            if (!unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars()) return;
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.FictitiousBarGraphs);
            var barResultService = new BarResultsService(unitOfWork, IoC.Get<IElementJoinedMarkService>(), IoC.Get<IJoinLoads>(), IoC.Get<IBarService>());
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            var bars = elementJoinedMarkService.GetFictitiousBarElements().Where(x => x.Element.IsElementPrinted).Select(x => x.CastElementDefinition<IBarLocationMark>()).OrderBy(x => x.Element.Name).ToList();
            progressDialogIterator = printTimeEstimation.FictitiousBarGraphs();
            Print(barResultService, bars, loadCombinations, buildingElementsLanguage.FictitiousBars, "FictitiousBarsChapter");
        }

        /// <summary>
        /// Writes one chapter. It does nothing when there are no bars or when both the
        /// all-combinations setting and the max/min setting are off.
        /// </summary>
        public void Print(BarResultsService barResultService, List<IElementDefinition<IBarLocationMark>> bars, List<ILoadCombination> loadCombinations, string chapterName, string chapterReference)
        {
           
            if ( !bars.Any() || (!unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() && !unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())  ) return;
            // Starts the chapter on a new landscape A4 page and registers chapterReference as the
            // reference target for its heading.
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsLandScape().Add.Section(SectionType.Section).Text(chapterName.UppercaseFirst()).ReferenceForThis(chapterReference).AddToDocumentHere();
            // The bar sort key is the name text before the first dot, then the name length, then
            // the name. For example, "B1.10", "B2.1" and "B1.2" become B1.2, B1.10, B2.1, so
            // shorter numeric suffixes come first. Each result curve is split into 50 divisions.
            barResultService.Clear().AddBars(bars.OrderBy(x => x.Element.Name.Split('.').First()).ThenBy(x => x.Element.Name.Length).ThenBy(x => x.Element.Name)).AddLoadCombinations(loadCombinations).SetDivisions(50D);
            // Safe to take the first bar here because the guard above rejects an empty list, and
            // each caller passes bars of one kind only.
            var elementType = bars.First().Mark.Type;
            Create(barResultService, elementType);
        }

        /// <summary>
        /// Builds every page for every bar of one chapter and then closes the progress iterations.
        /// </summary>
        private void Create(BarResultsService barResultService, ElementType elementType)
        {
            // Results for all bars are fetched once. Each list item is one series for one bar
            // under one load combination.
            var normalForces = barResultService.GetNormalForces().ToList();
            var shearForceInY = barResultService.GetShearForceInY().ToList();
            var shearForceInZ = barResultService.GetShearForceInZ().ToList();
            var torsion = barResultService.GetTorsionalMoment().ToList();
            var momentInY = barResultService.GetMomentAroundY().ToList();
            var momentInZ = barResultService.GetMomentAroundZ().ToList();
            
            // Iterates the bars held by the service, which were added in the sort order set in
            // Print.
            foreach (var elementDefinition in barResultService.Bars)
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(elementDefinition.Element.Name);
                // Resetting the flag lets the next bar print its own subsection heading.
                loadHeaderPrinted = false;
                // x.First() throws if any series is empty. Matching is by BarGuid against the
                // current element's Guid.
                elementNormalForces = normalForces.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();
                elementShearForcesInY = shearForceInY.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();
                elementShearForcesInZ = shearForceInZ.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();
                elementTorsion = torsion.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();
                elementMomentAroundY = momentInY.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();
                elementMomentAroundZ = momentInZ.Where(x => x.First().BarGuid == elementDefinition.Element.Guid).ToList();

                // Adds one page per calculated load combination, in the service's combination
                // order.
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations())
                {
                    foreach (var loadCombination in barResultService.LoadCombinations)
                    {
                        // Progress is selected and started before each page is built.
                        SetProgress(elementType, isMaximum: false);
                        progressDialogIterator.StartIteration();
                        CreateLoadCombinationGraphs(elementDefinition, loadCombination);
                    }
                }

                // The envelope page comes after this bar's combination pages.
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    SetProgress(elementType, isMaximum: true);
                    progressDialogIterator.StartIteration();
                    CreateMaxMinAbsGraphs(barResultService, elementDefinition);
                }
            }
            // Finish runs once per chapter after all bars. The maximum-progress finish follows
            // only when envelope pages were printed.
            SetProgress(elementType, isMaximum: false);
            progressDialogIterator.Finish();
            if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
            {
                SetProgress(elementType, isMaximum: true);
                progressDialogIterator.Finish();
            }
        }

        /// <summary>
        /// Maps the element type and the isMaximum flag to one of six printTimeEstimation calls.
        /// Any other ElementType value throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetProgress(ElementType elementType, bool isMaximum)
        {
            if (isMaximum)
            {
                switch (elementType)
                {
                    case ElementType.Beam:
                        printTimeEstimation.MaxBeamGraphs();
                        break;
                    case ElementType.Column:
                        printTimeEstimation.MaxColumnGraphs();
                        break;
                    case ElementType.FictitiousBar:
                        printTimeEstimation.MaxFictitiousBarGraphs();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
                }
            }
            else
            {
                switch (elementType)
                {
                    case ElementType.Beam:
                        printTimeEstimation.BeamGraphs();
                        break;
                    case ElementType.Column:
                        printTimeEstimation.ColumnGraphs();
                        break;
                    case ElementType.FictitiousBar:
                        printTimeEstimation.FictitiousBarGraphs();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
                }
            }
        }
        
        /// <summary>
        /// Draws one landscape page for a bar under one load combination: an information table on
        /// the left, a force chart and a moment chart on the right.
        /// </summary>
        private void CreateLoadCombinationGraphs(IElementDefinition<IBarLocationMark> elementDefinition, ILoadCombination loadCombination)
        {
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsLandScape();
            // Only the bar's first combination page gets the subsection heading.
            if (!loadHeaderPrinted)
            {
                BarHeader(elementDefinition);
                loadHeaderPrinted = true;
            }

            // Picks the series whose first item has this combination's Guid. First throws if the
            // bar has no series for the combination.
            var normalForce = elementNormalForces.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
            var shearForceInY = elementShearForcesInY.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
            var shearForceInZ = elementShearForcesInZ.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
            var torsion = elementTorsion.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
            var momentInY = elementMomentAroundY.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
            var momentInZ = elementMomentAroundZ.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);

            // The cursor is read before the table is printed, so both charts line up with the
            // table's top rather than its end.
            double height = pdfBuilder.Get.YCursorPositionPage();
            new PdfBarInformationTable(unitOfWork, pdfBuilder, elementDefinition, loadCombination).Print();

            // The force chart sits at x 110, 8.62 below the table top, and is 100 by 50. It shows
            // normal force in red, shear Y in blue and shear Z in green, in kN against length in
            // m.
            pdfBuilder.Add.Graph().NewGraph().Width(100)
                .Height(50)
                .SetGraphPosition().RelativeToPage(x: 110, y: height - 8.62).LeftTop().MergeGraphAreaTolerance(MergeAreaTolerance)
                .Axis().X().NumberInterval(XInterval).GridColor(GridColor).ShowGrid(true).Label($"{geometryLanguage.Length.UppercaseFirst()} [m]").Build().Build()
                .Axis().Y().Mirror(MirrorYAxis).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label($"{mechanicsLanguage.Load.UppercaseFirst()} [kN]").Build().Build()
               .Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightMiddle).Build()
               .AddPointGraph().AddPointSeries(normalForce.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label(mechanicsLanguage.NormalForce.UppercaseFirst()).Build().Stroke(Color.Red).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .AddPointGraph().AddPointSeries(shearForceInY.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label($"{mechanicsLanguage.ShearLoad.UppercaseFirst()} Y").Build().Stroke(Color.Blue).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .AddPointGraph().AddPointSeries(shearForceInZ.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label($"{mechanicsLanguage.ShearLoad.UppercaseFirst()} Z").Build().Stroke(Color.Green).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .Build();
            
            // The moment chart sits 70 below the table top, so it clears the 50-high force chart.
            // It shows torsion in red, moment Y in blue and moment Z in green, in kNm.
            pdfBuilder.Add.Graph().NewGraph().Width(100)
                .Height(50)
                .SetGraphPosition().RelativeToPage(x: 110, y: height - 70).LeftTop().MergeGraphAreaTolerance(MergeAreaTolerance)
                .Axis().X().NumberInterval(XInterval).GridColor(GridColor).ShowGrid(true).Label($"{geometryLanguage.Length.UppercaseFirst()} [m]").Build().Build()
                .Axis().Y().Mirror(MirrorYAxis).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label($"{mechanicsLanguage.Moment.UppercaseFirst()} [kNm]").Build().Build()
             .Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightMiddle).Build()
               .AddPointGraph().AddPointSeries(torsion.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label($"{mechanicsLanguage.Torsion.UppercaseFirst()}").Build().Stroke(Color.Red).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .AddPointGraph().AddPointSeries(momentInY.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label($"{mechanicsLanguage.Moment.UppercaseFirst()} Y").Build().Stroke(Color.Blue).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .AddPointGraph().AddPointSeries(momentInZ.Select(x => new PdfPoint(x.Placement, x.Value))).ShowPoints(ShowPoints).Label($"{mechanicsLanguage.Moment.UppercaseFirst()} Z").Build().Stroke(Color.Green).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Build()
               .Build();
        }

        /// <summary>
        /// Draws the envelope page for one bar. A null load combination is passed to the
        /// information table because the page covers all combinations.
        /// </summary>
        private void CreateMaxMinAbsGraphs(BarResultsService barResultService, IElementDefinition<IBarLocationMark> elementDefinition)
        {
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsLandScape();
            // The heading is added here only when no combination page was printed for this bar.
            // The flag is not set, because this is the bar's last page.
            if (!loadHeaderPrinted) BarHeader(elementDefinition);
            double height = pdfBuilder.Get.YCursorPositionPage();

            new PdfBarInformationTable(unitOfWork, pdfBuilder, elementDefinition, null).Print();

            // The chain ends by opening the first max/min group. Each AddGraphGroup call fills and
            // closes a group and returns the chart builder, and the next group is opened on that
            // result.
            var groupBuilder = pdfBuilder.Add.Graph().NewGraph().Width(100)
                .Height(50)
                .SetGraphPosition().RelativeToPage(x: 110, y: height - 8.62).LeftTop().MergeGraphAreaTolerance(MergeAreaTolerance)
                .Axis().X().NumberInterval(XInterval).GridColor(GridColor).ShowGrid(true).Label($"{geometryLanguage.Length.UppercaseFirst()} [m]").Build().Build()
                .Axis().Y().Mirror(MirrorYAxis).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label($"{mechanicsLanguage.Load.UppercaseFirst()} [kN]").Build().Build()
               .Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightMiddle).Build()
               .AddMaxMinGraph().AddGraphGroup();
            groupBuilder = AddGraphGroup(barResultService, groupBuilder, elementNormalForces, mechanicsLanguage.NormalForce.UppercaseFirst(), Color.Red).AddMaxMinGraph().AddGraphGroup();
            groupBuilder = AddGraphGroup(barResultService, groupBuilder, elementShearForcesInY, $"{mechanicsLanguage.ShearLoad.UppercaseFirst()} Y", Color.Blue).AddMaxMinGraph().AddGraphGroup();
            // The last group ends with Build, which completes the force chart.
            AddGraphGroup(barResultService, groupBuilder, elementShearForcesInZ, $"{mechanicsLanguage.ShearLoad.UppercaseFirst()} Z", Color.Green).Build();

            // Same layout for the moment envelope, but only the Y axis sets a grid colour, and
            // that colour is Olive.
            groupBuilder = pdfBuilder.Add.Graph().NewGraph().Width(100)
                .Height(50)
                .SetGraphPosition().RelativeToPage(x: 110, y: height - 70).LeftTop().MergeGraphAreaTolerance(MergeAreaTolerance)
                .Axis().X().NumberInterval(XInterval).ShowGrid(true).Label($"{geometryLanguage.Length.UppercaseFirst()} [m]").Build().Build()
                .Axis().Y().Mirror(MirrorYAxis).ShowGrid(true).NumberInterval(YInterval).GridColor(Color.Olive).Label($"{mechanicsLanguage.Moment.UppercaseFirst()} [kNm]").Build().Build()
               .Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightMiddle).Build()
               .AddMaxMinGraph().AddGraphGroup();
            groupBuilder = AddGraphGroup(barResultService, groupBuilder, elementTorsion, mechanicsLanguage.Torsion.UppercaseFirst(), Color.Red).AddMaxMinGraph().AddGraphGroup();
            groupBuilder = AddGraphGroup(barResultService, groupBuilder, elementMomentAroundY, $"{mechanicsLanguage.Moment.UppercaseFirst()} Y", Color.Blue).AddMaxMinGraph().AddGraphGroup();
            AddGraphGroup(barResultService, groupBuilder, elementMomentAroundZ, $"{mechanicsLanguage.Moment.UppercaseFirst()} Z", Color.Green).Build();
        }

        /// <summary>
        /// Adds one point series per load combination to the group, then styles and labels the
        /// group through the last series builder and returns to the chart builder. It needs at
        /// least one load combination; with none, poin stays null.
        /// </summary>
        private IUserChartBuilder AddGraphGroup(BarResultsService barResultService, FluentPDF.Chart.Interfaces.IMaxMinGroupBuilder<FluentPDF.Chart.Interfaces.IPointSeriesBuilder> maxMinGroupBuilder, List<IEnumerable<BarResult>> forces, string text, Color graphColor)
        {
            FluentPDF.Chart.Interfaces.IPointSeriesBuilder poin = null;
            foreach (var loadCombination in barResultService.LoadCombinations)
            {
                // Picks this combination's series for the current bar. First throws when none
                // matches.
                var barResults = forces.First(x => x.First().LoadCombinationGuid == loadCombination.Guid);
                poin = maxMinGroupBuilder.AddPointSeries(barResults.Select(x => new PdfPoint(x.Placement, x.Value)).ToList());
            }

            // The three Build calls close the series, the group and the max/min graph, in that
            // order, so the caller can open the next group.
            return poin.Build().ShowPoints(ShowPoints).Stroke(graphColor).ShowPeaksLeader(ShowPeaksLeader).UseGraphColor(ShowPeakGraphs).Label(text).Build().Build();
        }

        /// <summary>
        /// Adds a subsection titled with the element kind and name, for example "Beam B1.2". Any
        /// type other than Beam or Column is labelled as a fictitious bar.
        /// </summary>
        private void BarHeader(IElementDefinition<IBarLocationMark> elementDefinition)
        {
            var type = String.Empty;
            if (elementDefinition.Mark.Type == ElementType.Beam)
            {
                type = buildingElementsLanguage.Beam.UppercaseFirst();
            }
            else if (elementDefinition.Mark.Type == ElementType.Column)
            {
                type = buildingElementsLanguage.Column.UppercaseFirst();
            }
            else
            {
                type = buildingElementsLanguage.FictitiousBar.UppercaseFirst();
            }

            pdfBuilder.Add.Section(SectionType.SubSection).Text($"{type} {elementDefinition.Element.Name}").AddToDocumentHere();
        }
    }
}

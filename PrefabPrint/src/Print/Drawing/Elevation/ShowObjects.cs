/*
 * Holds the per-print flags that decide which object kinds an elevation drawing includes, plus the
 * load combination whose dimension and bar results are drawn. The parameterless constructor leaves
 * every flag false and the Guid empty. The chapter constructor presets a fixed set for the
 * summary. LayerButtonHeight estimates the vertical space the hide-layer buttons need, based on
 * these flags and the building's contents.
 */
using System;
using System.Linq;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using PrefabPrint.Print.Enums;

namespace PrefabPrint.Print.Drawing.Elevation
{
    public class ShowObjects
    {
        public ShowObjects()
        {
            
        }

        public ShowObjects(ChapterEnum type)
        {
            // Only the summary chapter is supported; any other value throws
            // ArgumentOutOfRangeException.
            switch (type)
            {
                case ChapterEnum.Summary:
                    SummaryVisibleObjects();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
           
        }

        public double LayerButtonHeight(IBuildingSelector buildingSelector)
        {
            // Counts the buttons expected for the enabled flags and the objects present, at 15
            // units per button. For example, with walls and plates, grid lines, storeys and
            // dimension lines enabled and nothing else, there are 5 buttons, giving 75.
            var numberOfButtons = 0;

            if (ShellsIsDrawn )
            {
                if (buildingSelector.Shells().GetWalls().Any())
                {
                    numberOfButtons++;
                }
                if (buildingSelector.Shells().GetFEMMarks().Where(x => x.Mark.Type!=Domain.DataTransferObject.Enums.ElementType.Wall).Any())
                {
                    numberOfButtons++;
                }
            }

            if (RebarAnchorageIsDrawn &&
                buildingSelector.Bars().GetRebarAnchorage().Any())
            {
                numberOfButtons++;
            }
            // Counted when bars-on-plane is enabled and real or fictitious bars intersect the set
            // plane.
            if (BarsOnPlaneIsDrawn
                && (
                        buildingSelector.Bars().GetAllBarsIntersectingSetPlane().Any()  ||
                        buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane().Any()
                ))
            {
                numberOfButtons++;
            }
            if (GridLinesIsDrawn)
            {
                numberOfButtons++;
            }
            if (StoreysIsDrawn)
            {
                numberOfButtons++;
            }
            if (DimensionLinesIsDrawn)
            {
                numberOfButtons++;
            }
            if (PointLoadIsDrawn)
            {
                // Force and moment point loads each add their own button when present.
                if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force))
                {
                    numberOfButtons++;
                }
                if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Moment))
                {
                    numberOfButtons++;
                }
            }

            if (ReactionIsDrawn)
            {
                if (
                    buildingSelector.Bars().GetAllBarsIntersectingSetPlane().Any())
                {
                    numberOfButtons++;
                }

                if (buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any())
                {
                    numberOfButtons++;
                }
                // Normal and shear edge connection reactions each add two buttons, as do rebar
                // anchorage forces below.
                if (buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactions().Any())
                {
                    numberOfButtons+=2;
                }
                if (buildingSelector.GetReactions.GetAllShearEdgeConnectionReactions().Any())
                {
                    numberOfButtons+=2;
                }
            }
            if (RebarAnchorageForcesIsDrawn && buildingSelector.Bars().GetRebarAnchorage().Any())
            {
                numberOfButtons+=2;
            }
            return numberOfButtons * 15;
        }
        /// <summary>
        /// Enables nine flags. Covers, loads, reactions, anchorage forces and point connection
        /// results stay false and the Guid stays empty, so, as constructed, the elevation draws no
        /// result layers for the summary.
        /// </summary>
        private void SummaryVisibleObjects()
        {
            ShellsIsDrawn = true;
            ElementNameIsShown = true;
            DimensionLinesIsDrawn = true;
            BarsOnPlaneIsDrawn = true;
            BasIntersectingPlaneIsDrawn = true;
            RebarAnchorageIsDrawn = true;
            StoreysIsDrawn = true;
            GridLinesIsDrawn = true;
            CoordinateSystem = true;
        }
        public bool ShellsIsDrawn { get; set; }
        public bool ElementNameIsShown { get; set; }
        public bool CoversIsDrawn { get; set; }
        public bool BasIntersectingPlaneIsDrawn { get; set; }
        public bool BarsOnPlaneIsDrawn { get; set; }
        public bool RebarAnchorageIsDrawn { get; set; }
        public bool GridLinesIsDrawn { get; set; }
        public bool StoreysIsDrawn { get; set; }
        public bool DimensionLinesIsDrawn { get; set; }
        public bool PointLoadIsDrawn { get; set; }
        public bool ReactionIsDrawn { get; set; }
        /// <summary>
        /// An empty Guid means no load combination was chosen, which turns off dimension and bar
        /// results in the elevation.
        /// </summary>
        public Guid DrawDimensionResultsLoadCombinationGuid { get; set; }
        public bool LineLoadIsDrawn { get; set; }
        public bool RebarAnchorageForcesIsDrawn { get; set; }
        public bool CoordinateSystem { get; set; }
        public bool PointConnectionResults { get; set; }
    }
}

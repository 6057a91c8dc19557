/*
 * Holds the switches for what a storey drawing shows and turns them into the height of the
 * layer-button panel. LayerButtonHeight starts with one row and adds rows for each drawn object
 * kind that the building selector actually holds, some only in a matching orientation. It returns
 * 15 per row.
 */
using Domain.Services.Element;
using Domain.Services.Selector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing
{
    public class ShowStoreyObjects
    {
        public bool ShellsIsDrawn { get; set; }
        public bool ColumnsIsDrawn { get; set; }
        public bool BeamsIsDrawn { get; set; }
        public bool RebarAnchorageIsDrawn { get; set; }
        public bool GridLinesIsDrawn { get; set; }
        public bool DimensionLinesIsDrawn { get; set; }
        public bool ReactionsIsDrawn { get; set; }
        public bool CoordinateSystem { get; set; }
        public bool StabilizingSystemIsolate { get; set; }

        public double LayerButtonHeight(IBuildingSelector buildingSelector)
        {
            // The first row is always present, so even with every switch off the height is 15.
            int layers = 1;

            if (ShellsIsDrawn && buildingSelector.Shells().GetWalls().Any())
            {
                layers++;

                // Reactions add two rows, but only when shells are drawn and walls exist.
                if (ReactionsIsDrawn)
                {
                    layers += 2;
                }
            }

            // Only anchorage whose truss left vector is vertical counts, meaning its Z is within
            // 1e-4 of plus or minus 1.
            if (RebarAnchorageIsDrawn && buildingSelector.Bars().GetRebarAnchorage()
                                                         .Any(x => Math.Abs(Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4)))
            {
                layers++;
            }

            if (ColumnsIsDrawn)
            {
                // Beams and columns are gathered together for both the column and the beam check.
                // The checks differ only in orientation: a vertical left vector here, a horizontal
                // one (Z near 0) below.
                var columnRebars = buildingSelector.Bars().GetBeams().ToList();
                columnRebars.AddRange(buildingSelector.Bars().GetColumns());

                if (columnRebars.Any(x => Math.Abs(Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4)))
                {
                    layers++;
                }
            }

            if (BeamsIsDrawn)
            {
                var beamRebars = buildingSelector.Bars().GetBeams().ToList();
                beamRebars.AddRange(buildingSelector.Bars().GetColumns());

                if (beamRebars.Any(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4)))
                {
                    layers++;
                }
            }

            if (GridLinesIsDrawn)
            {
                layers++;
            }

            if (DimensionLinesIsDrawn)
            {
                layers++;
            }

            // With shells drawn, walls present, reactions on and grid lines on, the rows are 1 + 1
            // + 2 + 1 = 5, giving a height of 75.
            return layers * 15;
        }
    }
}

/*
 * Merges 2D line load segments that continue one another into longer segments. Join drops loads
 * that show no value at the configured rounding, records whether all segments share one X or one
 * Y, and sorts them along that line. Each constant load then absorbs parallel constant loads that
 * have the same value and direction and start where it ends. The working list lives in LineLoads,
 * so each Join call replaces the state left by the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Rotation2D.Loads.Line;
using FluentPDF.File;

namespace PrefabPrint.Services.Loads.Builder.Line
{
    public class JoinLineLoads2D<T> where T : ILineSegment2DLoad2D
    {
        /// <summary>
        /// Holds the filtered, sorted loads during a join and is what Join returns; absorbed
        /// segments are removed from it.
        /// </summary>
        protected List<T> LineLoads;
        /// <summary>
        /// Used here only for the decimal rounding setting.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Set by Join before sorting. Both flags are true for an empty list, because All holds
        /// when there are no items.
        /// </summary>
        private bool xPlacementConstant;
        private bool yPlacementConstant;

        public JoinLineLoads2D(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IEnumerable<T> Join(IEnumerable<T> inputLineLoads)
        {
            // Null input gives an empty list and leaves the fields as they were.
            if (inputLineLoads == null)
            {
                return new List<T>();
            }

            LineLoads = inputLineLoads.Where(x => x.LoadSegment.AnyLoad(pdfBuilder.Settings.Decimal.GetDecimalRounding())).ToList();

            xPlacementConstant = IsXValueConstant();
            yPlacementConstant = IsYValueConstant();

            LineLoads = OrderByPlacement(LineLoads).ToList();

            CombineLineLoads();

            return LineLoads;
        }

        private void CombineLineLoads()
        {
            // Count is read again on each pass because CombineLoad removes absorbed loads from the
            // list.
            for (var i = 0; i < LineLoads.Count; i++)
            {
                CombineLoad(LineLoads[i]);
            }
        }
        
        private void CombineLoad(T lineLoad)
        {
            // Varying loads are neither extended nor absorbed, because candidates must also be
            // constant.
            if (!lineLoad.LoadSegment.IsForceConstant())
            {
                return;
            }

            // Candidates must be parallel, constant, distinct from this load and in the same
            // direction, with values that differ by less than 10 to the power of minus the
            // rounding. With rounding 3, the limit is 0.001.
            List<T> list = LineLoads.Where(x => 
                              ((IDirection<Point2D>)x).IsParallel((IDirection<Point2D>)lineLoad, 3)
                              && !x.Equals(lineLoad)
                              && x.LoadSegment.IsForceConstant() 
                              && Math.Abs(x.LoadSegment.GetStartValue() - lineLoad.LoadSegment.GetStartValue()) < Math.Pow(10,-pdfBuilder.Settings.Decimal.GetDecimalRounding())
                              && x.Location.GetDirection().Equals(lineLoad.Location.GetDirection(), 2)).ToList();

            List<T> removeLoadSegments = new();
            foreach (T buoyancyLooseLoad in list)
            {
                // The end point moves after each match, so a sorted chain merges in one pass. For
                // example, A from (0,0) to (1,0) and B from (1,0) to (2,0), both constant 5, leave
                // A from (0,0) to (2,0), and B is removed.
                if (!buoyancyLooseLoad.Location.GetStartPoint().Equals(lineLoad.Location.GetEndPoint(), 1)) continue;
                lineLoad.Location.SetEndPoint(buoyancyLooseLoad.Location.GetEndPoint().DeepCopy());
                removeLoadSegments.Add(buoyancyLooseLoad);
            }

            foreach (T looseLoad in removeLoadSegments)
            {
                LineLoads.Remove(looseLoad);
            }
        }

        private IEnumerable<T> OrderByPlacement(IEnumerable<T> lineLoads)
        {
            // When all loads lie on one vertical line, they are sorted by that X, then by start Y
            // and end Y. Coordinates are rounded to one decimal so nearly equal values tie. If
            // both flags are true, this branch wins.
            if (xPlacementConstant)
            {
                return lineLoads.OrderBy(x => x.Location.GetStartPoint().X.Round(1))
                    .ThenBy(x => x.Location.GetStartPoint().Y.Round(1))
                    .ThenBy(x => x.Location.GetEndPoint().Y.Round(1)).ToList();
            }

            // When all loads lie on one horizontal line, they are sorted by Y, then by start X and
            // end X.
            if (yPlacementConstant)
            {
                return lineLoads.OrderBy(x => x.Location.GetStartPoint().Y.Round(1))
                    .ThenBy(x => x.Location.GetStartPoint().X.Round(1))
                    .ThenBy(x => x.Location.GetEndPoint().X.Round(1)).ToList();
            }

            // Otherwise only start X and then end X decide the order.
            return lineLoads.OrderBy(x => x.Location.GetStartPoint().X.Round(1))
                .ThenBy(x => x.Location.GetEndPoint().X.Round(1)).ToList();
        }

        private bool IsXValueConstant()
        {
            return LineLoads.All(lineLoad => lineLoad.Location.IsXPointConstant());
        }

        private bool IsYValueConstant()
        {
            return LineLoads.All(lineLoad => lineLoad.Location.IsYPointConstant());
        }
    }
}

/*
 * Plain data holders: LineResultDivision keeps one list of Pair for each force and moment
 * component, and each Pair holds two values plus left and right force and moment additions.
 */
using System.Collections.Generic;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class LineResultDivision
    {
        /// <summary>
        /// All six lists start empty rather than null, so callers can add to them at once.
        /// </summary>
        public LineResultDivision()
        {
            ForceXDivision = new List<Pair>();
            ForceYDivision = new List<Pair>();
            ForceZDivision = new List<Pair>();
            MomentXDivision = new List<Pair>();
            MomentYDivision = new List<Pair>();
            MomentZDivision = new List<Pair>();
        }

        public List<Pair> ForceXDivision { get; set; }

        public List<Pair> ForceYDivision { get; set; }

        public List<Pair> ForceZDivision { get; set; }

        public List<Pair> MomentXDivision { get; set; }

        public List<Pair> MomentYDivision { get; set; }

        public List<Pair> MomentZDivision { get; set; }
    }

    public class Pair
    {
        /// <summary>
        /// The four addition terms start at zero until a caller sets them.
        /// </summary>
        public Pair(double first, double second)
        {
            First = first;
            Second = second;
            AddForceLeft = 0;
            AddForceRight = 0;
            AddMomentLeft = 0;
            AddMomentRight = 0;
        }

        public double First { get; set; }

        public double Second { get; set; }

        public double AddForceLeft { get; set; }

        public double AddForceRight { get; set; }

        public double AddMomentLeft { get; set; }

        public double AddMomentRight { get; set; }
    }

    public class DoubleInt
    {
        public int x1 { get; set; }

        public int x2 { get; set; }
    }
}

/*
 * Splits a bar's signed forces by sign. A negative force goes to the compression record as its
 * magnitude, while zero or a positive force goes to the tension record, each passed with its load
 * combination's Guid to GetMaximum.
 */
using System;
using Common.Geometry;
using Common.Math;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
    public class BarMaximumForce
    {
        public Guid ElementGuid { get; set; }
        public Point3D Location { get; set; }
        public GuidValue AbsoluteCompression { get; } = new();
        public GuidValue AbsoluteTension { get; } = new();

        public void AddForce(double force, Guid loadCombinationGuid)
        {
            if (force < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(force));
            }
            else
            {
                AbsoluteTension.GetMaximum(loadCombinationGuid, Math.Abs(force));
            }
        }
    }
}

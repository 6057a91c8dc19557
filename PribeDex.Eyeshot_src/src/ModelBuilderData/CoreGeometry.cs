/*
 * Holds the outline points of one core in a section; the list constructor keeps the caller's list
 * itself, not a copy.
 */
using System.Collections.Generic;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class CoreGeometry
    {
        public CoreGeometry()
        {
            Points = new List<GeometryPoint>();
        }

        public CoreGeometry(List<GeometryPoint> points)
        {
            Points = points;
        }

        public List<GeometryPoint> Points { get; set; }
    }
}

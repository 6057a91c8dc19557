using PribeDex.Eyeshot_src.Geometry.Dimension2D;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace PribeDex.Eyeshot_src.ExtensionMethods
{
    public static  class PointExtension
    {
        
        /// <summary>
        /// Returns an arc when p1 is marked as an arc point and arcs are not removed, otherwise a
        /// straight line from p1 to p2 on the given plane. Returns null if building the arc throws.
        /// </summary>
        public static  ICurve ToICurve(this Point p1, Point p2, Plane plane, bool removeArcs = false)
        {
            if ((Geometry.Dimension2D.Enums.PointType.Arc == p1.State) && (!removeArcs))
            {
                var center = Point.CalculateCenter(p1, p2);
                try
                {
                    // Start and end points defines a chord, bulge defines the relationship between the arc center point and the chord.
                    // From a chord and a sagitta (bulge), two (one positive and one negative) arcs can be defined.
                    var arc = new Arc(plane, new Point2D(center.X, center.Y), new Point2D(p1.X, p1.Y),
                        new Point2D(p2.X, p2.Y));
                    // The sweep comes from p1 alone, so p1 must carry the bulge of the segment
                    // that ends at p2.
                    var sweepAngle = Point.CalculateAngle(p1);
                    var deltaAngle = arc.Domain.t0;
                    var endAngle = arc.Domain.t1;
                    // A negative bulge starts from the larger domain angle and adds the sweep to
                    // it. For a domain of 0 to 1.5 and a sweep of -1.5, the new interval is 1.5 to
                    // 0, which is swapped to 0 to 1.5 below.
                    if (p1.Bulge < 0)
                    {
                        var tmp = deltaAngle > endAngle ? deltaAngle : endAngle;
                        deltaAngle = tmp;
                        endAngle = tmp + sweepAngle;
                    }

                    // Reversing direction means swapping domain start angle and end angle.
                    // Standard says that domain start angle should less than domain end angle.
                    arc.Domain = deltaAngle > endAngle
                        ? new Interval(endAngle, deltaAngle)
                        : new Interval(deltaAngle, endAngle);


                    return arc;
                }
                catch
                {
                    return null;
                }
            }

            return new Line(plane, new Point2D(p1.X, p1.Y), new Point2D(p2.X, p2.Y));
        }

       
    }
}

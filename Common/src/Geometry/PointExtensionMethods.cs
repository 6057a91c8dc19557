namespace Common.Geometry
{
    /// <summary>
    /// Sign, mirror and comparison helpers for points; the changing ones work in place and return
    /// the same point.
    /// </summary>
    public static class PointExtensionMethods
    {
        public static Point3D SwitchSign(this Point3D point)
        {
            point.X = -point.X;
            point.Y = -point.Y;
            point.Z = -point.Z;
            return point;
        }

        /// <summary>
        /// Mirrors across the Y axis: x becomes -x.
        /// </summary>
        public static Point2D MirrorX(this Point2D point)
        {
            point.X = -point.X;
            return point;
        }

        /// <summary>
        /// Mirrors across the X axis: y becomes -y.
        /// </summary>
        public static Point2D MirrorY(this Point2D point)
        {
            point.Y = -point.Y;
            return point;
        }

        public static double MaximumDirectionValue(this Point3D point)
        {
            return System.Math.Max(point.X, System.Math.Max(point.Y, point.Z));
        }
    }
}

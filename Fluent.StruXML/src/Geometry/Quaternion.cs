namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// A rotation as a unit quaternion w + xi + yj + zk. The local x, y and z axes map to the left,
    /// up and forward vectors.
    /// </summary>
    public class Quaternion
    {
        public Quaternion(double w, double x, double y, double z)
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }

        public double W { get; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        /// <summary>
        /// The rotated point q·p·q*, as a new point.
        /// </summary>
        public Point3D Rotate(Point3D point)
        {
            // t = 2 (q × p); p' = p + w t + q × t
            var tx = 2 * (Y * point.Z - Z * point.Y);
            var ty = 2 * (Z * point.X - X * point.Z);
            var tz = 2 * (X * point.Y - Y * point.X);

            return new Point3D(
                point.X + W * tx + (Y * tz - Z * ty),
                point.Y + W * ty + (Z * tx - X * tz),
                point.Z + W * tz + (X * ty - Y * tx));
        }

        /// <summary>
        /// The local z axis in global coordinates, the normal of a shell's plane.
        /// </summary>
        public Point3D GetForwardVector()
        {
            return Rotate(new Point3D(0, 0, 1));
        }
    }
}

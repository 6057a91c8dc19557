/*
 * Builds a Plane from a point on it and a normal vector. The point comes from coordinates or a
 * non-null Point3D. The normal comes from coordinates, a Point3D, or a quaternion's forward
 * vector. Every normal route ends in the Point3D overload of NormalVector, which checks the
 * vector, passes it through ConvertToUnitVector and builds.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.Plane
{
    internal sealed class PlaneBuilder : IPlaneBuilder
    {
        private Point3D planePoint;
        private Point3D planeNormalVector;

        public IPlaneNormalVectorBuilder PointOnPlane(double x, double y, double z)
        {
            // No null check is needed here, since the point is always newly created.
            this.planePoint = new Point3D(x, y, z);
            return this;
        }

        public IPlaneNormalVectorBuilder PointOnPlane(Point3D point)
        {
            if (point == null)
            {
                IoC.Logger.Warn("Point cannot be null");
                throw new System.Exception("Point cannot be null");
            }

            this.planePoint = point;
            return this;
        }

        public Geometry.Plane NormalVector(double x, double y, double z)
        {
            return this.NormalVector(new Point3D(x, y, z));
        }

        public Geometry.Plane ForwardVectorAsNormalVector(Quaternion quaternion)
        {
            if (quaternion == null)
            {
                IoC.Logger.Warn("Quaternion cannot be null");
                throw new System.Exception("Quaternion cannot be null");
            }

            // The quaternion's forward vector becomes the normal, so the plane is perpendicular to
            // that forward direction.
            return this.NormalVector(quaternion.GetForwardVector());
        }

        public Geometry.Plane NormalVector(Point3D normalVector)
        {
            if (normalVector == null)
            {
                IoC.Logger.Warn("Normal vector cannot be null");
                throw new System.Exception("Normal vector cannot be null");
            }

            // Vectors shorter than 1e-14 are refused because they give the plane no orientation.
            if (normalVector.GetLength() < System.Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new System.Exception("Direction vector cannot be only 0.");
            }

            this.planeNormalVector = normalVector.ConvertToUnitVector();
            return Build();
        }

        private Geometry.Plane Build()
        {
            return new Geometry.Plane(this.planePoint, this.planeNormalVector);
        }
    }
}

/*
 * Holds the force of one element in its local axes and maps it to global coordinates through a
 * stored local-to-global matrix. The local x part is a plain scalar set with SetForceX. The y and
 * z parts are ResultantNormalForce objects built with the same length and start, each also
 * carrying a moment. The global unit vectors of the three local axes are computed once in the
 * constructor, so the matrix must be complete when the object is built.
 */
using Common.Geometry;
using Common.Math;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant
{
    public class Resultant3D : IResultant3D
    {
        private readonly Matrix3X3 matrixLocalToGlobal;
        private double forceX;
        private readonly Point3D unitForceX;
        private readonly Point3D unitForceY;
        private readonly Point3D unitForceZ;

        public Resultant3D(double length, double start, Matrix3X3 matrixLocalToGlobal)
        {
            this.matrixLocalToGlobal = matrixLocalToGlobal;

            unitForceX = ConvertToGlobalForce(new Point3D(1, 0, 0));
            unitForceY = ConvertToGlobalForce(new Point3D(0, 1, 0));
            unitForceZ = ConvertToGlobalForce(new Point3D(0, 0, 1));

            // Both parts still need SetNormalForceType before their GetTension or GetCompression
            // is used.
            ForceY = new ResultantNormalForce(length, start);
            ForceZ = new ResultantNormalForce(length, start);
        }

        public ResultantNormalForce ForceY { get; set; }
        public ResultantNormalForce ForceZ { get; set; }

        public Resultant3D SetForceX(double x)
        {
            forceX = x;
            return this;
        }

        public Point3D GetUnitForceX()
        {
            return unitForceX;
        }
        
        public Point3D GetUnitForceY()
        {
            return unitForceY;
        }

        public Point3D GetUnitForceZ()
        {
            return unitForceZ;
        }

        /// <summary>
        /// Convert a force from global to local coordinates for this element.
        /// </summary>
        /// <param name="globalForce">Force in global coordinates.</param>
        /// <returns>Force in local coordinates.</returns>
        public Point3D ConvertTLocalForce(Point3D globalForce)
        {
            // Inverse3X3 is called on a DeepCopy, not on the stored matrix, and the inverse is
            // recomputed on every call.
            return matrixLocalToGlobal.DeepCopy().Inverse3X3().Multiplication(globalForce);
        }

        /// <summary>
        /// Convert a force from local to global coordinates for this element.
        /// </summary>
        /// <param name="localForce">Force in local coordinates.</param>
        /// <returns>Force in global coordinates.</returns>
        public Point3D ConvertToGlobalForce(Point3D localForce)
        {
            return matrixLocalToGlobal.Multiplication(localForce);
        }

        public double GetForceX()
        {
            return forceX;
        }

        /// <summary>
        /// The local x component is reported as shear as a magnitude, so its sign is dropped here
        /// but kept by GetForceX.
        /// </summary>
        public double GetShear()
        {
            return System.Math.Abs(forceX);
        }

        public Point3D GetForceXGlobal()
        {
            return ConvertToGlobalForce(new Point3D(forceX, 0, 0));
        }

        public Point3D GetForceYGlobal()
        {
            return ConvertToGlobalForce(new Point3D(0, ForceY.GetForce(), 0));
            
        }

        /// <summary>
        /// Combines forceX with the current forces of ForceY and ForceZ; their moments are not part
        /// of the vector.
        /// </summary>
        public Point3D GetGlobalResultant()
        {
            return ConvertToGlobalForce(new Point3D(forceX, ForceY.GetForce(), ForceZ.GetForce()));
        }
    }
}

/*
 * Carries the axial force of one PlasticTruss, which starts at zero and is set fluently with
 * SetForce. It reports that force as tension or compression through INormalForce2D.
 */
using Common.Geometry;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PrefabPrint.PlasticOptimization.Utilization.Truss
{
    public class TrussResultant : INormalForce2D
    {
        private readonly PlasticTruss truss;
        private double force;

        public TrussResultant(PlasticTruss truss)
        {
            this.truss = truss;
        }

        public bool AnyLoad()
        {
            // A force whose magnitude is under 1e-3 counts as no load.
            return !(System.Math.Abs(force) < 1e-3);
        }

        public double GetTension()
        {
            // A zero force yields zero from both GetTension and GetCompression.
            return force < 0 ? 0 : force;
        }

        public double GetCompression()
        {
            return 0 < force ? 0 : force;
        }

        public double GetForce()
        {
            return force;
        }

        public TrussResultant SetForce(double newForce)
        {
            force = newForce;
            return this;
        }

        public Point3D GetMomentArmVector(Point3D point)
        {
            // Negates the vector that PerpendicularVectorFromPointToLine returns for the point and
            // the truss's 3D line.
            return truss.Get3DLine().PerpendicularVectorFromPointToLine(point).Scale(-1);
        }
    }
}

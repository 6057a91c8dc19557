/*
 * Stores a fixed pair of tension and compression limits and returns them through INormalForce2D
 * exactly as passed in. TrussPlasticLimits fills either missing limit with positive infinity
 * before building one.
 */
using PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PrefabPrint.PlasticOptimization.Utilization.Truss
{
    public class PlasticTrussMaterial2D : INormalForce2D
    {
        private readonly double plasticLimitTension;
        private readonly double plasticLimitCompression;

        public PlasticTrussMaterial2D(double plasticLimitTension, double plasticLimitCompression)
        {
            this.plasticLimitTension = plasticLimitTension;
            this.plasticLimitCompression = plasticLimitCompression;
        }

        public double GetTension()
        {
            return plasticLimitTension;
        }

        public double GetCompression()
        {
            return plasticLimitCompression;
        }
    }
}

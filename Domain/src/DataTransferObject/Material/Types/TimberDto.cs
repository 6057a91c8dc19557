/*
 * Timber properties: characteristic bending, tension and compression strengths both parallel and
 * perpendicular to grain, shear strength, mean and characteristic elasticity and rigidity moduli,
 * and mean and characteristic density.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    public class TimberDto
    {
        public Guid Guid { get; set; }
        public double BendingParallelToGrainCharacteristic { get; set; }
        public double BendingPerpendicularToGrainCharacteristic { get; set; }
        public double TensionParallelToGrainCharacteristic { get; set; }
        public double TensionPerpendicularToGrainCharacteristic { get; set; }
        public double CompressionParallelToGrainCharacteristic { get; set; }
        public double CompressionPerpendicularToGrainCharacteristic { get; set; }
        public double ShearCharacteristic { get; set; }
        /// <summary>
        /// These two moduli are split by grain direction; ElasticityModulusCharacteristic below
        /// carries no direction in its name.
        /// </summary>
        public double ElasticityModulusMeanParallelToGrainMean { get; set; }
        public double ElasticityModulusMeanPerpendicularToGrainMean { get; set; }
        public double ElasticityModulusCharacteristic { get; set; }
        public double RigidityModulusMean { get; set; }
        public double RigidityModulusCharacteristic { get; set; }
        public double Density { get; set; }
        public double DensityCharacteristic { get; set; }
    }
}

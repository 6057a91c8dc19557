/*
 * Timber material data: characteristic strengths parallel and perpendicular to the grain, shear
 * strength, mean and characteristic moduli, and characteristic density. The trailing comment on
 * each property gives its symbol.
 */
namespace Domain.Models.Dimension.Material.Types
{
    public interface ITimber : IMaterialType
    {
        #region Properties

        double BendingParallelToGrainCharacteristic { get; set; }//fm,k
        double BendingPerpendicularToGrainCharacteristic { get; set; }//fm,k,perp.
        double TensionParallelToGrainCharacteristic { get; set; }//ft,0,k
        double TensionPerpendicularToGrainCharacteristic { get; set; }//ft,90,k
        double CompressionParallelToGrainCharacteristic { get; set; }//fc,0,k
        double CompressionPerpendicularToGrainCharacteristic { get; set; }//fc,90,k,perp.
        double ShearCharacteristic { get; set; }//fv,k
        double ElasticityModulusMeanParallelToGrainMean { get; set; } //E0,m
        double ElasticityModulusMeanPerpendicularToGrainMean { get; set; } //E90,m
        double ElasticityModulusCharacteristic { get; set; }//E0,05
        double RigidityModulusMean { get; set; }//Gm
        double RigidityModulusCharacteristic { get; set; }//G0,05
        /// <summary>
        /// This is a separate property from the inherited Density, so a timber type carries both
        /// values.
        /// </summary>
        double DensityCharacteristic { get; set; }//pk

        #endregion
    }
}

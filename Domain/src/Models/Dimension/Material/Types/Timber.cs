/*
 * Timber material that is also its own DTO. The constructor copies each strength, stiffness and
 * density value from a TimberDto, and ConvertToDto returns this same instance.
 */
using Domain.DataTransferObject.Material.Types;

namespace Domain.Models.Dimension.Material.Types;

/// <summary>
/// Represents a type of material called timber.
/// </summary>
public class Timber : TimberDto, ITimber, IDto<TimberDto>
{
    public Timber()
    {
        // Default constructor
    }

    /// <summary>
    /// Fields are copied one by one, so a new TimberDto property needs a matching line here or it
    /// keeps its default.
    /// </summary>
    public Timber(TimberDto dto)
    {
        Guid = dto.Guid;
        BendingParallelToGrainCharacteristic = dto.BendingParallelToGrainCharacteristic;
        BendingPerpendicularToGrainCharacteristic = dto.BendingPerpendicularToGrainCharacteristic;
        TensionParallelToGrainCharacteristic = dto.TensionParallelToGrainCharacteristic;
        TensionPerpendicularToGrainCharacteristic = dto.TensionPerpendicularToGrainCharacteristic;
        CompressionParallelToGrainCharacteristic = dto.CompressionParallelToGrainCharacteristic;
        CompressionPerpendicularToGrainCharacteristic = dto.CompressionPerpendicularToGrainCharacteristic;
        ShearCharacteristic = dto.ShearCharacteristic;
        ElasticityModulusMeanParallelToGrainMean = dto.ElasticityModulusMeanParallelToGrainMean;
        ElasticityModulusMeanPerpendicularToGrainMean = dto.ElasticityModulusMeanPerpendicularToGrainMean;
        ElasticityModulusCharacteristic = dto.ElasticityModulusCharacteristic;
        RigidityModulusMean = dto.RigidityModulusMean;
        RigidityModulusCharacteristic = dto.RigidityModulusCharacteristic;
        Density = dto.Density;
        DensityCharacteristic = dto.DensityCharacteristic;
    }

    /// <summary>
    /// Returns this object itself rather than a copy, so a caller that changes the DTO changes the
    /// material too.
    /// </summary>
    public TimberDto ConvertToDto()
    {
        return this;
    }
}

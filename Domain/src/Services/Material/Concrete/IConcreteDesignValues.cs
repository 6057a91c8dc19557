/*
 * Design values for a concrete material looked up by Guid; the compression zone value can also
 * depend on a load combination.
 */
using System;

namespace Domain.Services.Material.Concrete
{
    public interface IConcreteDesignValues
    {
        double DesignCompressionZoneValue(Guid materialGuid);

        double DesignCompressionZoneValue(Guid materialGuid, Guid loadCombinationGuid);
        
        double EffectivenessFactor(Guid materialGuid);
        
        double UpperShearLimit(Guid materialGuid);
    }
}

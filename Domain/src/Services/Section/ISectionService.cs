/*
 * Returns a section's 2D centre of gravity, weighted by elasticity modulus or by density.
 */
using Common.Geometry;
using System;

namespace Domain.Services.Section
{
    public interface ISectionService
    {
        Point2D CenterOfGravityByElasticityModulus(Guid sectionMaterial);

        Point2D CenterOfGravityByDensity(Guid sectionMaterialGuid);
    }
}

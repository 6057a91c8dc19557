/*
 * Computes a section's weighted centroid from its parts: each part's static moment and area are
 * scaled by a material weight taken from the steel, concrete or timber property repositories and
 * summed, and the moment sum is divided by the weighted area sum. Both public methods run the same
 * loop and differ only in the weight, elasticity modulus or density.
 */
using Common.Geometry;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Services.Section;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.Section;

public class SectionService : ISectionService
{
    readonly IUnitOfWork unitOfWork;

    public SectionService(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    /// <summary>
    /// Example: parts of area 2 and 1 with moduli 10 and 20 and centroids at x 0 and 3 give (0·2·10
    /// + 3·1·20) / (2·10 + 1·20) = 60 / 40, so x = 1.5.
    /// </summary>
    public Point2D CenterOfGravityByElasticityModulus(Guid sectionMaterialGuid)
    {
        IEnumerable<ISectionMaterial> sectionMaterial =
            unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(sectionMaterialGuid);

        var result = new Point2D();
        double denominator = 0.0;

        foreach (var material in sectionMaterial)
        {
            var Section = unitOfWork.SectionRepository.Get(material.SectionGuid);
            var Material = unitOfWork.MaterialRepository.Get(material.MaterialGuid);

            // SwapXY exchanges the two moment components before weighting, which decides which of
            // them ends up as the x coordinate of the result.
            var staticMoment = Section.Geometry.GetStaticalMoment().SwapXY();

            double elastic = 1.0;
            // Any material type whose enum name contains Steel takes this branch; types matching
            // no branch keep the weight 1.0.
            if (Material.MaterialType.ToString().Contains("Steel"))
            {
                elastic = unitOfWork.SteelMaterialRepositoryRepository.Get(Material.MaterialPropertyGuid)
                              .CharacteristicElasticityModulus;
            }
            else if (Material.MaterialType == Domain.DataTransferObject.Enums.MaterialType.Concrete)
            {
                elastic = unitOfWork.ConcreteMaterialRepository.Get(Material.MaterialPropertyGuid).MeanElasticityModulus;
            }
            else if (Material.MaterialType == Domain.DataTransferObject.Enums.MaterialType.Timber)
            {
                elastic = unitOfWork.TimberMaterialRepository.Get(Material.MaterialPropertyGuid).ElasticityModulusCharacteristic;
            }


            result.Add(staticMoment.Scale(elastic));

            denominator += Section.Geometry.Area() * elastic;
        }

        // With no parts the denominator stays 0, and 1.0 / denominator is then positive infinity.
        return result.Scale(1.0 / denominator);
    }

    public Point2D CenterOfGravityByDensity(Guid sectionMaterialGuid)
    {
        IEnumerable<ISectionMaterial> sectionMaterial =
            unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(sectionMaterialGuid);

        var result = new Point2D();

        double denominator = 0.0;

        foreach (var material in sectionMaterial)
        {
            var Section = unitOfWork.SectionRepository.Get(material.SectionGuid);
            var Material = unitOfWork.MaterialRepository.Get(material.MaterialGuid);

            var staticMoment = Section.Geometry.GetStaticalMoment().SwapXY();

            // Same weighting as the elasticity version, but here the variable holds a density.
            double elastic = 1.0;
            if (Material.MaterialType.ToString().Contains("Steel"))
            {
                elastic = unitOfWork.SteelMaterialRepositoryRepository.Get(Material.MaterialPropertyGuid).Density;
            }
            else if (Material.MaterialType == Domain.DataTransferObject.Enums.MaterialType.Concrete)
            {
                elastic = unitOfWork.ConcreteMaterialRepository.Get(Material.MaterialPropertyGuid).Density;
            }
            else if (Material.MaterialType == Domain.DataTransferObject.Enums.MaterialType.Timber)
            {
                elastic = unitOfWork.TimberMaterialRepository.Get(Material.MaterialPropertyGuid).Density;
            }


            result.Add(staticMoment.Scale(elastic));

            denominator += Section.Geometry.Area() * elastic;
        }

        return result.Scale(1.0 / denominator);
    }

}

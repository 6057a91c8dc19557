/*
 * Computes cross-section areas and weights for bar marks through the unit of work. A bar's start
 * or end section key is passed to SectionMaterialRepository, which returns section-material
 * entries; each entry's section geometry is then fetched and its area added to a total. Every Guid
 * overload only loads the bar from BarRepository and hands it to the IBarMark overload, where the
 * work is done. Maximum and minimum compare the start and end totals. Weight multiplies each area
 * by a density that GetDensity reads from the property repository matching the material type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Services.Bar;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Bars;

public class BarSectionService(IUnitOfWork unitOfWork) : IBarSectionService
{
    public IEnumerable<ISectionMaterial> GetStartSection(Guid markBarGuid)
    {
        var bar = unitOfWork.BarRepository.Get(markBarGuid);
        return GetStartSection(bar);
    }
    
    public IEnumerable<ISectionMaterial> GetStartSection(IBarMark bar)
    {
        // The bar's StartSection value is the key for the lookup; the result may hold several
        // entries, each naming a section and a material.
        return unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.StartSection); 
    }
    
    public IEnumerable<ISectionMaterial> GetEndSection(Guid markBarGuid)
    {
        var bar = unitOfWork.BarRepository.Get(markBarGuid);
        return GetEndSection(bar);
    }
    
    public IEnumerable<ISectionMaterial> GetEndSection(IBarMark bar)
    {
        return unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.EndSection);
    }
    
    public double GetStartSectionArea(Guid markBarGuid)
    {
        return GetStartSectionArea(unitOfWork.BarRepository.Get(markBarGuid));
    }
    
    public double GetStartSectionArea(IBarMark bar)
    {
        // Sums over every entry of the start section, so no entries gives 0; entries of area 0.02
        // and 0.005 give 0.025.
        var area = 0d;

        foreach (var sm in GetStartSection(bar))
        {
            // Each entry makes its own SectionRepository call, and a section named by two entries
            // is counted twice.
            area += unitOfWork.SectionRepository.Get(sm.SectionGuid).Geometry.Area();
        }
        
        return area;
    }
    
    public double GetEndSectionArea(Guid markBarGuid)
    {
        return GetEndSectionArea(unitOfWork.BarRepository.Get(markBarGuid));
    }
    
    public double GetEndSectionArea(IBarMark bar)
    {
        var area = 0d;

        // Same summing as the start section, applied to the end section's entries.
        foreach (var sm in GetEndSection(bar))
        {
            area += unitOfWork.SectionRepository.Get(sm.SectionGuid).Geometry.Area();
        }
        
        return area;
    }
    
    public double GetMaximumSectionArea(Guid markBarGuid)
    {
        var bar = unitOfWork.BarRepository.Get(markBarGuid);
        return GetMaximumSectionArea(bar);
    }
    
    public double GetMaximumSectionArea(IBarMark bar)
    {
        // Both ends are summed in full on each call; a start of 0.03 and an end of 0.02 return
        // 0.03.
        return Math.Max(
            GetStartSectionArea(bar),
            GetEndSectionArea(bar)
        );
    }

    public double GetMinimumSectionArea(Guid markBarGuid)
    {
        var bar = unitOfWork.BarRepository.Get(markBarGuid);
        return GetMinimumSectionArea(bar);
    }
    
    public double GetMinimumSectionArea(IBarMark bar)
    {
        // With the same totals, 0.03 and 0.02, this returns 0.02.
        return Math.Min(
            GetStartSectionArea(bar),
            GetEndSectionArea(bar)
        );
    }
    
    public double GetAverageWeightSections(IBarMark bar)
    {
        // Equal keys give the same weight twice, so one lookup gives the same result as the
        // average.
        if (bar.StartSection == bar.EndSection)
        {
            return GetSectionMaterialWeight(bar.StartSection);
        }

        // A start weight of 120 and an end weight of 80 give 100.
        return (
                   GetSectionMaterialWeight(bar.StartSection) + 
                   GetSectionMaterialWeight(bar.EndSection)
               ) 
               / 2;
    }
    
    public double GetSectionMaterialWeight(Guid sectionMaterialGuid)
    {
        // The argument is used as a section key, the same role StartSection and EndSection play
        // above.
        var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(sectionMaterialGuid);
        
        var val = 0d;

        foreach (var sectionMaterial in sectionMaterials)
        {
            var section = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid);

            var geometry = section.Geometry;

            // Each entry adds area times density; area 0.01 with density 7850 adds 78.5, in
            // whatever units the stored data use.
            val += geometry.Area() * GetDensity(sectionMaterial.MaterialGuid);
        }

        return val;
    }

    /// <summary>
    /// Loads the material, then reads Density from the record that MaterialPropertyGuid names in
    /// the repository for its type; all four steel types share the steel repository.
    /// </summary>
    internal double GetDensity(Guid materialGuid)
    {
        var material = unitOfWork.MaterialRepository.Get(materialGuid);

        switch (material.MaterialType)
        {
            case MaterialType.SteelRolled:
            case MaterialType.SteelColdWorked:
            case MaterialType.SteelWelded:
            case MaterialType.Steel:
                return unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid).Density;
            
            case MaterialType.Concrete:
                return unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid).Density;
            
            case MaterialType.Timber:
                return unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).Density;
        }

        // Any other material type lands here, and the exception passes up through
        // GetSectionMaterialWeight and GetAverageWeightSections.
        throw new ArgumentOutOfRangeException();
    }
}

/*
 * Rewrites the bars, complex composites and complex sections held by the StruXML database so that
 * they refer to combined section-material GUIDs built from the merged sections map. It returns the
 * section-material entries that those GUIDs stand for. Convert walks every bar and changes the
 * database objects in place. The helpers build candidate groups, reuse a group when an identical
 * one is already stored, and otherwise append the new one. SectionMaterials is shared by all of
 * them and reset at the start of each Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.SectionMaterial;
using Domain.File.IO;
using Domain.Models.Dimension.SectionMaterial;
using PrefabPrint.Converters.Section;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML;

public class SectionMaterialConverterService : ISectionMaterialConverterService
{
  private readonly IDatabaseStruXML databaseStruXML;

  /// <summary>
  /// Filled during Convert and returned by it; every helper searches it for a matching group, so
  /// entries added for earlier bars decide the GUIDs given to later ones.
  /// </summary>
  internal List<SectionMaterial> SectionMaterials;

  public SectionMaterialConverterService(IDatabaseStruXML databaseStruXML)
  {
    this.databaseStruXML = databaseStruXML;
  }

  /// <summary>
  /// mergedSections maps each original section GUID to the section GUIDs that replace it; lookups
  /// use First, so a section missing from the map throws InvalidOperationException.
  /// </summary>
  public IEnumerable<ISectionMaterial> Convert(Dictionary<Guid, IEnumerable<Guid>> mergedSections)
  {
    SectionMaterials = new List<SectionMaterial>();
    // Original composite GUID to its new GUID, so later bars sharing a composite are only relinked
    // instead of being converted again.
    var convertedComposites = new Dictionary<string, string>();
    var convertedComplexSections = new HashSet<string>();

    foreach (var item in databaseStruXML.GetBars())
    {
      foreach (Bar_part_type bar in item.Items)
      {
        if (bar.Complex_composite != null)
        {
          if (convertedComposites.TryGetValue(bar.Complex_composite, out var convertedCompositeGuid))
          {
            bar.Complex_composite = convertedCompositeGuid;
            continue;
          }

          var composite = databaseStruXML.GetComplexComposites();
          var complexComposite = composite.First(x => x.Guid == bar.Complex_composite);
          var newComplexComposite = new Complex_composite_type
          {
            Guid = Guid.NewGuid().ToString(), Composite_section = new List<Composite_section_type>()
          };
          foreach (var compositeSectionType in complexComposite.Composite_section)
          {
            var compositePart = databaseStruXML.GetCompositeSections()
                .First(x => x.Guid == compositeSectionType.Guid)
                .Part;
            // One combined GUID per composite section, shared by every part and merged section
            // under it, though each entry is checked for reuse on its own in
            // CreateCompositeSection.
            var combinedSectionGuid = Guid.NewGuid();
            foreach (var partType in compositePart)
            {
              foreach (var section in mergedSections.First(x => x.Key == Guid.Parse(partType.Section)).Value)
              {
                var material = databaseStruXML.GetMaterials().First(x => x.Guid == partType.Material).Guid;
                var compositeSection = CreateCompositeSection(combinedSectionGuid, section, Guid.Parse(material),
                    compositeSectionType.Pos);
                newComplexComposite.Composite_section.Add(compositeSection);
              }
            }
          }

          // The database composite is updated in place, so its new GUID and sections are what the
          // rewritten bar now points to.
          complexComposite.Composite_section.Clear();
          complexComposite.Composite_section.AddRange(newComplexComposite.Composite_section);
          complexComposite.Guid = newComplexComposite.Guid;
          convertedComposites[bar.Complex_composite] = newComplexComposite.Guid;
          bar.Complex_composite = newComplexComposite.Guid;
        }
        else if (bar.Complex_material == null)
        {
          // Hyphens are removed before parsing; if parsing fails deltaBeam stays default, so such
          // bars, and those naming the default member, are left unchanged.
          Enum.TryParse(bar.Complex_section.Replace("-", ""), out DeltaBeamTypes deltaBeam);
          if (deltaBeam == default)
          {
            continue;
          }

          var sectionMaterial = DeltaBeamSectionMaterial(deltaBeam);
          bar.Complex_composite = sectionMaterial.CombinedSectionMaterialGuid.ToString();
          SectionMaterials.Add(DeltaBeamSectionMaterial(deltaBeam));
        }
        else
        {
          var material = Guid.Parse(bar.Complex_material);
          var complexSection =
              databaseStruXML.GetComplexSections().FirstOrDefault(x => x.Guid == bar.Complex_section);
          if (complexSection == null)
          {
            var section = databaseStruXML.GetSections().FirstOrDefault(x => x.Guid == bar.Complex_section);
            if (section == null)
            {
              throw new Exception("Bar has no section.");
            }

            // Only the first merged section of a plain section is paired with the bar's material.
            var combinedSectionGuid = mergedSections.First(x => x.Key == Guid.Parse(section.Guid)).Value.First();

            var sectionMaterialGuid = CreateSection(combinedSectionGuid, material);
            bar.Complex_section = sectionMaterialGuid.ToString();
            continue;
          }

          // A complex section is rebuilt once; later bars using it are skipped and keep its
          // unchanged GUID, so the material of the first such bar is the one used.
          if (!convertedComplexSections.Add(complexSection.Guid))
          {
            continue;
          }

          // Both ends are built from the original entries before Clear runs; clearing first would
          // leave nothing at Pos 0 or 1 to read.
          var complexSectionStart = CreateComplexSection(complexSection, mergedSections, material, true);
          var complexSectionEnd = CreateComplexSection(complexSection, mergedSections, material, false);
          complexSection.Section.Clear();
          complexSection.Section.Add(complexSectionStart);
          complexSection.Section.Add(complexSectionEnd);
        }
      }
    }

    return SectionMaterials;
  }

  /// <summary>
  /// The combined GUID copies the beam's GUID with a final group of twelve zeros swapped for twelve
  /// ones, e.g. ...-000000000000 becomes ...-111111111111; if that group is absent, Replace leaves
  /// it equal to the section GUID, which is the beam's own GUID.
  /// </summary>
  private SectionMaterial DeltaBeamSectionMaterial(DeltaBeamTypes deltaBeam)
  {
    var deltaBeamGuid = new DeltaBeam(deltaBeam).GetGuid();
    var combinedSectionMaterialGuid =
        new Guid(deltaBeamGuid.ToString().Replace("-000000000000", "-111111111111"));
    var sectionGuid = deltaBeamGuid;
    var materialGuid = new Guid("35500000-0000-0000-0000-000000000000");
    var sectionMaterial = CreateSectionMaterial(combinedSectionMaterialGuid, sectionGuid, materialGuid);
    return sectionMaterial;
  }

  /// <summary>
  /// Returns an existing combined GUID when an identical one-entry group is already stored,
  /// otherwise sectionGuid, in which case the entry is appended to SectionMaterials.
  /// </summary>
  private Composite_section_type CreateCompositeSection(Guid sectionGuid, Guid section, Guid material,
      double sectionPosition)
  {
    var sectionMaterialList = new List<SectionMaterial>();
    var sectionMaterial = CreateSectionMaterial(sectionGuid, section, material);
    var isUniqueSectionMaterial = IsUniqueSectionMaterial(sectionMaterial);
    if (isUniqueSectionMaterial is not null)
    {
      sectionMaterialList.Add(sectionMaterial);
    }

    var combinedSectionGuid = CheckIfCombinedSectionMaterialExist(sectionMaterialList);
    if (sectionGuid == combinedSectionGuid)
    {
      SectionMaterials.AddRange(sectionMaterialList);
    }

    return new Composite_section_type {Guid = combinedSectionGuid.ToString(), Pos = sectionPosition};
  }

  private Complex_section_typeSection CreateComplexSection(Complex_section_type complexSection,
      Dictionary<Guid, IEnumerable<Guid>> mergedSections,
      Guid material, bool startSectionPos)
  {
    // The start end is Pos 0 and the other end Pos 1; entries at any other position are ignored.
    var sectionPosition = startSectionPos ? 0 : 1;
    var complexSectionPart = complexSection.Section.Where(x => x.Pos == sectionPosition);
    // Every merged section at this position goes into one group under this new GUID, which is kept
    // only if no stored group matches the whole group.
    var combinedSectionGuid = Guid.NewGuid();
    var sectionMaterialList = new List<SectionMaterial>();
    foreach (var complexSectionTypeSection in complexSectionPart)
    {
      foreach (var section in mergedSections
          .First(x => x.Key == Guid.Parse(complexSectionTypeSection.Guid)).Value)
      {
        var sectionMaterial = CreateSectionMaterial(combinedSectionGuid, section, material);
        var isUniqueSectionMaterial = IsUniqueSectionMaterial(sectionMaterial);
        if (isUniqueSectionMaterial is not null)
        {
          sectionMaterialList.Add(sectionMaterial);
        }
      }
    }

    var combinedSectionMaterialGuid = CheckIfCombinedSectionMaterialExist(sectionMaterialList);
    if (combinedSectionGuid == combinedSectionMaterialGuid)
    {
      SectionMaterials.AddRange(sectionMaterialList);
    }

    return new Complex_section_typeSection
    {
        Guid = combinedSectionMaterialGuid.ToString(), Pos = sectionPosition
    };
  }

  /// <summary>
  /// Same reuse-or-append pattern as CreateComplexSection, for one section paired with one
  /// material.
  /// </summary>
  private Guid CreateSection(Guid sectionPart, Guid material)
  {
    var combinedSectionGuid = Guid.NewGuid();
    var sectionMaterialList = new List<SectionMaterial>();
    var sectionMaterial = CreateSectionMaterial(combinedSectionGuid, sectionPart, material);
    var isUniqueSectionMaterial = IsUniqueSectionMaterial(sectionMaterial);
    if (isUniqueSectionMaterial is not null)
    {
      sectionMaterialList.Add(sectionMaterial);
    }

    var combinedSectionMaterialGuid = CheckIfCombinedSectionMaterialExist(sectionMaterialList);
    if (combinedSectionGuid == combinedSectionMaterialGuid)
    {
      SectionMaterials.AddRange(sectionMaterialList);
    }

    return combinedSectionMaterialGuid;
  }


  /// <summary>
  /// Returns the combined GUID of the first stored group that equals mainList entry by entry in
  /// order, comparing section and material GUIDs; e.g. stored G = [(S1,M1),(S2,M1)] matches
  /// [(S1,M1),(S2,M1)] but not [(S2,M1),(S1,M1)]. With no match it falls back to mainList's own
  /// GUID, which callers compare with the GUID they generated to decide whether to append.
  /// </summary>
  private Guid CheckIfCombinedSectionMaterialExist(IReadOnlyList<SectionMaterial> mainList)
  {
    var sectionsGuid = SectionMaterials.Select(x => x.CombinedSectionMaterialGuid).Distinct();
    foreach (var guid in sectionsGuid)
    {
      var sectionList =
          SectionMaterials.Where(x => x.CombinedSectionMaterialGuid == guid).ToList()
              .ToList();

      if (mainList.Count != sectionList.Count)
      {
        continue;
      }

      var allSectionsEqual = true;
      for (var i = 0; i < mainList.Count; i++)
      {
        if (mainList[i].MaterialGuid == sectionList[i].MaterialGuid &&
            mainList[i].SectionGuid == sectionList[i].SectionGuid)
        {
          continue;
        }

        allSectionsEqual = false;
        break;
      }

      if (allSectionsEqual)
      {
        return guid;
      }
    }

    // With an empty mainList, FirstOrDefault yields null and reading its GUID throws.
    return mainList.FirstOrDefault().CombinedSectionMaterialGuid;
  }

  private SectionMaterial CreateSectionMaterial(Guid combinedSectionMaterialGuid, Guid sectionGuid,
      Guid materialGuid)
  {
    var sectionMaterial = new SectionMaterial
    {
        CombinedSectionMaterialGuid = combinedSectionMaterialGuid,
        SectionGuid = sectionGuid,
        MaterialGuid = materialGuid
    };
    return sectionMaterial;
  }

  /// <summary>
  /// Returns the stored entry that Equals the argument, or the argument itself when none does.
  /// </summary>
  private SectionMaterial IsUniqueSectionMaterial(SectionMaterial sectionMaterial)
  {
    return SectionMaterials.FirstOrDefault(x => x.Equals(sectionMaterial)) ?? sectionMaterial;
  }
}

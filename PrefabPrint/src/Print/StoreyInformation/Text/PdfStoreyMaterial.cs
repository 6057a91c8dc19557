/*
 * Writes the characteristic compressive cylinder strength f_ck of the concrete used by the given
 * shells. Each shell's material is looked up in the unit-of-work repository, and shells whose
 * lookup returns null are dropped. The output depends on how many distinct material Guids remain:
 * none writes nothing, one writes a single value, and more write a list.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.File;

namespace PrefabPrint.Print.StoreyInformation.Text
{
    public class PdfStoreyMaterial
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IPdfBuilder pdfBuilder;

        public PdfStoreyMaterial(IUnitOfWork unitOfWork, IMaterialService materialService, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateMaterialInformation(List<IElementDefinition<ISlabMark>> shellsWithMaterials)
        {
            var materials = GetMaterials(shellsWithMaterials);
            // Counting is by Guid, so two material objects with the same Guid count as one
            // material.
            var numberOfMaterials = materials.Select(x => x.Guid).Distinct().Count();

            if (numberOfMaterials < 1)
            {
                return;
            }

            if (numberOfMaterials < 2)
            {
                SingleMaterial(materials.First());
                return;
            }

            // The full list is passed, duplicates included, so each shell gets its own entry. For
            // example, materials A, A, B give a distinct count of 2 and three printed strengths.
            MultipleMaterials(materials);
        }

        private void SingleMaterial(IMaterial material)
        {
            pdfBuilder.Add.Text()
                .AppendMath("f")
                .AppendMathSubscript("ck")
                .AppendEqual()
                .Append(materialService.GetConcrete(material).CharacteristicCompressiveCylinderStrength)
                .Append(" MPa").AddToDocumentHere();
        }

        private void MultipleMaterials(IReadOnlyList<IMaterial> materials)
        {
            var numberOfMaterials = materials.Count;
            var text = pdfBuilder.Add.Text();

            for (var index = 0; index < numberOfMaterials; index++)
            {
                text.AppendMath("f")
                    .AppendMathSubscript("ck")
                    .AppendEqual()
                    .Append(materialService.GetConcrete(materials[index]).CharacteristicCompressiveCylinderStrength)
                    .Append(" MPa");

                // A line break replaces the comma after indices 4, 8 and so on, giving five values
                // on the first row and four on each later row.
                if (index % 4 == 0 && 0 < index)
                {
                    text.AppendLine();
                }
                else if (numberOfMaterials - 1 != index)
                {
                    text.Append(", ");
                }
            }

            text.AddToDocumentHere();
        }

        private List<IMaterial> GetMaterials(IEnumerable<IElementDefinition<ISlabMark>> shells)
        {
            // Dropping null results keeps unmatched shells out of the count and out of
            // GetConcrete.
            return shells.Select(elementDefinition => unitOfWork.MaterialRepository.Get(elementDefinition.Mark.Material)).Where(material => material != null).ToList();
        }
    }
}

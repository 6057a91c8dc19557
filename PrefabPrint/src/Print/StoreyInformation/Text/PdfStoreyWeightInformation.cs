/*
 * Computes a shell's weight as density times volume times 9.81, rounded to one decimal place.
 * Zinc-type elements always weigh zero. Slab marks take their density from the material repository
 * through the material service, while fictitious shell marks carry their own density.
 */
using Common.ExtensionMethods;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.File;

namespace PrefabPrint.Print.StoreyInformation.Text
{
    public class PdfStoreyWeightInformation
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;

        public PdfStoreyWeightInformation(IUnitOfWork unitOfWork, IMaterialService materialService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
        }

        public double GetWeightShellElement(ISlabMark shell)
        {
            if (shell.Type == Domain.DataTransferObject.Enums.ElementType.Zinc)
            {
                return 0;
            }

            var shellDensity = materialService.GetDensity(unitOfWork.MaterialRepository.Get(shell.Material));
            // Volume is the geometry's area multiplied by the slab thickness.
            var shellVolume = shell.Geometry.Area() * shell.Thickness;

            // For example, a density of 2500, an area of 2 and a thickness of 0.2 give a volume of
            // 0.4 and a weight of 9810.0.
            return (shellDensity * shellVolume * 9.81).Round(1);
        }

        public double GetWeightShellElement(IFictitiousShellMark fictitiousShellMark)
        {
            if (fictitiousShellMark.Type == Domain.DataTransferObject.Enums.ElementType.Zinc)
            {
                return 0;
            }

            var shellDensity = fictitiousShellMark.Density;
            // Area alone is used as the volume here, with no thickness factor.
            var shellVolume = fictitiousShellMark.Geometry.Area();

            return (shellDensity * shellVolume * 9.81).Round(1);
        }
    }
}

/*
 * Renders every group of section materials as one stored image. Each group's section geometries
 * are drawn together on a canvas at the page origin and coloured by material type. The canvas is
 * then saved under the group's combined Guid. Progress is reported per group, and the
 * cross-section estimation is finished after the last one.
 */
using System.Linq;
using Common.FileManagement;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.UnitOfWork;
using FluentPDF.File;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Element;

namespace PrefabPrint.Print.Drawing.Object
{
	public class PdfSections
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IPrintTimeEstimation printTimeEstimation;
		private readonly IPdfBuilder pdfBuilder;

		public PdfSections(IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IPdfBuilder pdfBuilder)
		{
			this.unitOfWork = unitOfWork;
			this.printTimeEstimation = printTimeEstimation;
			this.pdfBuilder = pdfBuilder;
		}

		public void AddCrossSectionsAsImagesToPdf()
		{
			foreach (var sectionMaterials in unitOfWork.SectionMaterialRepository.GetAllSectionMaterials())
			{
				// One progress step per group, not per section in it.
				printTimeEstimation.CrossSections().StartIteration();

				// A fresh canvas per group, anchored at the page's left-bottom corner.
				var canvas = pdfBuilder.Add.Canvas().RelativeToPage(0, 0).LeftBottom();

				foreach (ISectionMaterial sectionMaterial in sectionMaterials)
				{
					ISection section = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid);
					var material = unitOfWork.MaterialRepository.Get(sectionMaterial.MaterialGuid);
					// Each section's geometry copy is drawn onto the shared canvas, so overlapping
					// sections in one group end up in one picture.
					PdfCanvasGeometry.Geometry(canvas.AddShape(), section.Geometry.DeepCopy(), PdfMaterial.Color(material.MaterialType));
				}
				// The image key comes from the group's first item, so every group must be
				// non-empty; First() throws on an empty sequence.
				canvas.StoreAsImage(sectionMaterials.First().CombinedSectionMaterialGuid.ToString());
			}
			printTimeEstimation.CrossSections().Finish();
		}
	}
}

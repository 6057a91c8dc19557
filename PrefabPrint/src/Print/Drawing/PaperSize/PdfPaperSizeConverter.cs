/*
 * Maps the stored drawing paper size from the domain enum to the PDF library's paper size enum,
 * with one case for each size from A0 to A5. The setting is read on every call and nothing is
 * cached, so a change in print settings applies to the next page that is added.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.Drawing.PaperSize
{
    public class PdfPaperSizeConverter
    {
        private readonly IUnitOfWork unitOfWork;

        public PdfPaperSizeConverter(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public FluentPDF.Enum.PaperSize GetPdfDrawingPaperSize()
        {
            switch (unitOfWork.PrintSettingsRepository.GetDrawingPaperSize())
            {
                case Domain.DataTransferObject.Enums.PaperSize.A0:
                    return FluentPDF.Enum.PaperSize.A0;
                case Domain.DataTransferObject.Enums.PaperSize.A1:
                    return FluentPDF.Enum.PaperSize.A1;
                case Domain.DataTransferObject.Enums.PaperSize.A2:
                    return FluentPDF.Enum.PaperSize.A2;
                case Domain.DataTransferObject.Enums.PaperSize.A3:
                    return FluentPDF.Enum.PaperSize.A3;
                case Domain.DataTransferObject.Enums.PaperSize.A4:
                    return FluentPDF.Enum.PaperSize.A4;
                case Domain.DataTransferObject.Enums.PaperSize.A5:
                    return FluentPDF.Enum.PaperSize.A5;
                // Any stored size outside A0 to A5 throws rather than falling back to a default
                // paper size.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

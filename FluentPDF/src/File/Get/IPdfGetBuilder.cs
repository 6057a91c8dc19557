/*
 * Query side of the document builder: it gives the cursor height, file path, closed state,
 * information tables, page and area sizes as PdfPoint, and a PaperSize from two side lengths.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Table;

namespace FluentPDF.File.Get
{
    public interface IPdfGetBuilder  : IFluentInterface
    {
        double YCursorPositionPage();
        string Path();
        bool IsClosed();

        ITableBuilder CompanyInformationTable();
        ITableBuilder FileInformationTable();

        PdfPoint GetPageSize();
        PdfPoint GetPageEffectiveArea();
        PdfPoint GetRemainingEffectivePaperArea();
        PaperSize PaperSizeFromSizes(double size1, double size2);
    }
}

/*
 * Reports as a bool whether the PDF is opened after the document closes.
 */
using FluentPDF.File;

namespace FluentPDF.Settings
{
    public interface IOpenAfterPrintSettings
    {
        bool OpenPdfAfterClose();
    }
}

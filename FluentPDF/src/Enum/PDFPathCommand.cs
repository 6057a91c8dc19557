/*
 * Path drawing commands numbered from 1: MoveTo, LineTo, Arc, Circle and Close.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PDFPathCommand
    {
        MoveTo = 1,
        LineTo,
        Arc,
        Circle,
        Close,
    }
}

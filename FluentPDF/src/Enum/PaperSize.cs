/*
 * ISO A paper sizes, numbered from A10 as 1 up to A0 as 11.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PaperSize
    {
        A10 = 1,
        A9,
        A8,
        A7,
        A6,
        A5,
        A4,
        A3,
        A2,
        A1,
        A0,
    }
}

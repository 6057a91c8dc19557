/*
 * Language choices for SetLanguage, numbered daDK 1, enGB 2, svSE 3.
 */
using System;

namespace FluentPDF.Enum
{
    public enum Languages
    {
        daDK = 1,
        enGB,
        svSE,
    }
}

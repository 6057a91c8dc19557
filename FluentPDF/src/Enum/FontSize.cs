/*
 * Font size names from 1; tiny is 1 and Tiny 2, since names are case-sensitive.
 */
using System;

namespace FluentPDF.Enum
{
    public enum FontSize
    {
        tiny = 1,
        Tiny,
        Scriptsize,
        Footnotesize,
        Normalsize,
        large,
        Large,
        LARGE,
        huge,
        Huge,
        _7,
        FourteenHalfPoint,
    }
}

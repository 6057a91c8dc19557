/*
 * Two reference corners, LeftBottom 1 and LeftTop 2, the same pair IRelativeTo offers.
 */
using System;

namespace FluentPDF.Enum
{
    public enum RelativeTo
    {
        LeftBottom = 1,
        LeftTop,
    }
}

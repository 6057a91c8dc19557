/*
 * Line styles taken by LineStyle calls: Solid is 1 and Dashed is 2.
 */
using System;

namespace FluentPDF.Enum
{
    public enum LineStyle
    {
        Solid = 1,
        Dashed,
    }
}

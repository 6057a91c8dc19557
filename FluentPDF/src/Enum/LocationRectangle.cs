/*
 * Nine rectangle positions: LeftBottom 1, then clockwise round the edge to CenterBottom 8, and
 * Center 9.
 */
using System;

namespace FluentPDF.Enum
{
    public enum LocationRectangle
    {
        LeftBottom = 1, // standard
        LeftMiddle,
        LeftTop,
        CenterTop,
        RightTop,
        RightMiddle,
        RightBottom, 
        CenterBottom,
        Center,
    }
}

/*
 * Point marker shapes numbered 1 to 8, passed to PointStyle with a filled flag.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PointStyle
    {
        Circle = 1,
        Diamond,
        Plus,
        Square,
        Star,
        Triangle,
        TriangleDown,
        Cross,
    }
}

/*
 * Spline end conditions with explicit values, Natural 0 through Periodic 3.
 */
using System;

namespace FluentPDF.Enum
{
    public enum SplineCondition
    {
        Natural = 0,
        Quadratic = 1,
        NotAKnot = 2,
        Periodic = 3,
    }
}

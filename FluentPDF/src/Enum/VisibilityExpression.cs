/*
 * Internal logical operators And, Or and Not, with None as 0.
 */
using System;

namespace FluentPDF.Enum
{
    enum VisibilityExpression
    {
        None = 0,
        And = 1,
        Or = 2,
        Not = 3
    }
}

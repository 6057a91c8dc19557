/*
 * Horizontal alignments Left, Center and Right, numbered 1 to 3; value 0 names none.
 */
using System;

namespace FluentPDF.Enum
{
    public enum HorizontalAlignment
    {
        Left = 1,
        Center,
        Right,
    }
}

/*
 * Each style combination is its own value, not a bit flag; All is 8.
 */
using System;

namespace FluentPDF.Enum
{
    public enum FontStyle
    {
        Normal = 1,
        Bold,
        Italic,
        UnderLine,
        BoldItalic,
        BoldUnderLine,
        ItalicUnderLine,
        All
    }
}

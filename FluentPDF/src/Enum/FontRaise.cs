/*
 * Text raise choices, regular, superscript or subscript, numbered from 1 upward.
 */
using FluentPDF.Common;
using System;

namespace FluentPDF.Enum
{
    public enum FontRaise
    {
        Regular = 1,
        Superscript,
        Subscript,
    }
}

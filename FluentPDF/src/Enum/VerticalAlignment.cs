/*
 * Vertical alignments numbered from 1: Top, Middle, Bottom and Baseline as 4.
 */
using System;

namespace FluentPDF.Enum
{
    public enum VerticalAlignment
    {
        Top = 1,
        Middle,
        Bottom,
        Baseline,
    }
}

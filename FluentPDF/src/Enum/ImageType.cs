/*
 * Image kind passed to ReadStream: Other is 1 and Svg is 2.
 */
using System;

namespace FluentPDF.Enum
{
    public enum ImageType
    {
        Other = 1,
        Svg,
    }
}

/*
 * Font families numbered from 1; the default value 0 matches no member.
 */
using System;

namespace FluentPDF.Enum
{
    public enum FontFamily
    {
        FontAwesomeRegular = 1,
        FontAwesomeSolid,
        FontAwesomeBrand,
        ModernUI,
    }
}

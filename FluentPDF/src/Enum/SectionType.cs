/*
 * Heading depth from Chapter (0, also the default value) to Sub6Section (7).
 */
using System;

namespace FluentPDF.Enum
{
    public enum SectionType
    {
        Chapter = 0,
        Section,
        SubSection,
        Sub2Section,
        Sub3Section,
        Sub4Section,
        Sub5Section,
        Sub6Section,
    }
}

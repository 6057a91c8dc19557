/*
 * Two SectionType thresholds, for section indexing and for opening bookmarks, each with a chained
 * setter and getter.
 */
using FluentPDF.Enum;

namespace FluentPDF.Settings.Sections
{
    public interface ISectionSettings
    {
        ISectionSettings SetMinimumSectionIndexLevel(SectionType sectionType);
        ISectionSettings SetMinimumOpenBookMarkLevel(SectionType sectionType);
        SectionType GetMinimumSectionIndexLevel();
        SectionType GetMinimumOpenBookMarkLevel();
    }
}

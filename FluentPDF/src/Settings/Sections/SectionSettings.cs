/*
 * Holds two section thresholds, which default to SubSection for the index and Section for open
 * bookmarks. Setters overwrite a threshold and return this for chaining, and getters return the
 * current value.
 */
using FluentPDF.Enum;

namespace FluentPDF.Settings.Sections
{
    internal class SectionSettings : ISectionSettings
    {
        /// <summary>
        /// Each setter stores any SectionType without checking it.
        /// </summary>
        private SectionType minimumSectionIndexLevel = SectionType.SubSection;
        private SectionType minimumOpenBookMarkLevel = SectionType.Section;

        public ISectionSettings SetMinimumSectionIndexLevel(SectionType sectionType)
        {
            minimumSectionIndexLevel = sectionType;
            return this;
        }

        public ISectionSettings SetMinimumOpenBookMarkLevel(SectionType sectionType)
        {
            minimumOpenBookMarkLevel = sectionType;
            return this;
        }

        public SectionType GetMinimumSectionIndexLevel()
        {
            return minimumSectionIndexLevel;
        }

        public SectionType GetMinimumOpenBookMarkLevel()
        {
            return minimumOpenBookMarkLevel;
        }
    }
}

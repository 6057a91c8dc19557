/*
 * Flags for the formats offered when saving; all three start enabled and can be changed through
 * the setters.
 */
using Common.InversionOfControl;

namespace PrefabPrint.Implementations.Common.InversionOfControl
{
    public class SupportSavingFileTypes : ISupportSavingFileTypes
    {
        public bool Pdf { get; set; } = true;
        public bool Excel { get; set; } = true;
        public bool StruXML { get; set; } = true;
    }
}

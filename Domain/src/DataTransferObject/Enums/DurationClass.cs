/*
 * Load duration classes with implicit values from 0, so Unknown is the default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum DurationClass
    {
        Unknown,
        Permanent,
        LongTerm,
        MediumTerm,
        ShortTerm,
        Instantaneous,
        ShortMedium,
        MediumLong
    }
}

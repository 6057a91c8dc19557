/*
 * Four consequence classes, from low to extra high, numbered 1 to 4; 0 names none.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ConsequenceClassEnum
    {
        LowConsequenceClass = 1,
        MediumConsequenceClass = 2,
        HighConsequenceClass = 3,
        ExtraHighConsequenceClass = 4
    }
}

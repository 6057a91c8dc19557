/*
 * Concrete strength classes numbered 1 to 14 in rising order; a default zero value matches no
 * named member.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum StrengthClassesForConcreteEnum
    {
        C12C15 = 1,
        C16C20 = 2,
        C20C25 = 3,
        C25C30 = 4,
        C30C37 = 5,
        C35C45 = 6,
        C40C50 = 7,
        C45C55 = 8,
        C50C60 = 9,
        C55C67 = 10,
        C60C75 = 11,
        C70C85 = 12,
        C80C95 = 13,
        C90C105 = 14
    }
}


/*
 * Steel production kinds numbered 0 to 3, with Unknown as the zero default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum SteelType
    {
        Unknown = 0,
        Rolled = 1,
        ColdWorked = 2,
        Welded = 3
    }
}

/*
 * Names which extreme of a set of values a caller wants.
 */
namespace Domain.Services.Enum
{
    public enum ExtremumType
    {
        MaximumAbsolute = 1,
        Maximum = 2,
        Minimum = 3
    }
}

/*
 * Force or moment, numbered 1 and 2; the default value 0 names neither.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum LoadType
    {
        Force=1,
        Moment=2
    }
}

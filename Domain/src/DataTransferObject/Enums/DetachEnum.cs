/*
 * Detach mode: None, or compression or tension in one local axis X, Y or Z, numbered 1 to 7.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum DetachEnum
    {
        None=1,
        XLocalDirectionCompression=2,
        XLocalDirectionTension=3,
        YLocalDirectionCompression=4,
        YLocalDirectionTension=5,
        ZLocalDirectionCompression=6,
        ZLocalDirectionTension=7

    }
}

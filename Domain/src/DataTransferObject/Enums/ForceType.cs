/*
 * Three force and three moment components; ForceX is 0 and so the default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ForceType
    {
        ForceX,
        ForceY,
        ForceZ,
        MomentX,
        MomentY,
        MomentZ
    }
}

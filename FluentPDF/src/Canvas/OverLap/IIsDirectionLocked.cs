/*
 * Queries which of the four axis directions an object's movement is locked in.
 */
namespace FluentPDF.Canvas.OverLap
{
    public interface IIsDirectionLocked
    {
        bool IsLockedNegativeX();
        bool IsLockedPositiveX();
        bool IsLockedNegativeY();
        bool IsLockedPositiveY();
    }
}

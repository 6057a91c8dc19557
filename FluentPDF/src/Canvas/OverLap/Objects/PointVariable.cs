/*
 * Holds two OR-Tools constraint-solver integer variables as the x and y of a point, and the
 * getters return them unchanged.
 */
using Google.OrTools.ConstraintSolver;

namespace FluentPDF.Canvas.OverLap.Objects;

internal class PointVariable
{
    private readonly IntVar x;
    private readonly IntVar y;

    public PointVariable(IntVar x, IntVar y)
    {
        this.x = x;
        this.y = y;
    }

    public IntVar GetX()
    {
        return x;
    }

    public IntVar GetY()
    {
        return y;
    }
}

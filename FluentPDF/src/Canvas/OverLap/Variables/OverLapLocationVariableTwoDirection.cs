/*
 * Models one item whose placement is an integer shift along x and y in an OR-Tools CP-SAT model,
 * so the solver can move it clear of other items. The lock methods limit which signs each shift
 * may take, and they must run before SetVariables and SetBoundingBox, which read the flags. The
 * bounding box marks every place the item can reach, so CanIntersect can tell whether two items
 * could ever meet. SetDistanceConstraint forces a minimum move, and each
 * SetConstraintBetweenRectangles overload returns one point-against-side literal per side.
 * GetOffset reads the solved shift back, scaled by 0.01.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using Google.OrTools.Sat;

namespace FluentPDF.Canvas.OverLap.Variables;

internal class OverLapLocationVariableTwoDirection : OverLapLocationVariable,
    IMinimumDistance<OverLapLocationVariableTwoDirection>, IFluentInterface,
    IOptimizeDirectionBuilder<OverLapLocationVariableTwoDirection>
{
    /// <summary>
    /// The four sign flags start true and are cleared only by the lock methods; SetVariables and
    /// SetBoundingBox read them.
    /// </summary>
    protected bool XNegative = true;

    protected bool XPositive = true;

    protected bool YNegative = true;

    protected bool YPositive = true;

    protected IntVar DirectionX;

    protected IntVar DirectionY;
    private BoundingBox2D box;

    public OverLapLocationVariableTwoDirection(CpModel model, CpSolver solver) : base(model, solver)
    {
        // These first variables allow the full ±10000 range whatever the flags are; SetVariables
        // replaces them with the locked ranges.
        DirectionX = Model.NewIntVar(-10000, 10000, Guid.NewGuid().ToString());
        DirectionY = Model.NewIntVar(-10000, 10000, Guid.NewGuid().ToString());
    }

    public OverLapLocationVariableTwoDirection LockNegativeX()
    {
        XNegative = false;
        return this;
    }

    public OverLapLocationVariableTwoDirection LockPositiveX()
    {
        XPositive = false;
        return this;
    }

    public OverLapLocationVariableTwoDirection LockNegativeY()
    {
        YNegative = false;
        return this;
    }

    public OverLapLocationVariableTwoDirection LockPositiveY()
    {
        YPositive = false;
        return this;
    }

    public void SetVariables(CpModel model, CpSolver solver)
    {
        // The parameters are ignored and the base Model is used. A locked sign pins that end of
        // the range to 0, so after LockNegativeX the x range is [0, 10000]. Constraints built
        // before this call still refer to the earlier variables.
        DirectionX = Model.NewIntVar(XNegative ? -10000 : 0, XPositive ? 10000 : 0, Guid.NewGuid().ToString());
        DirectionY = Model.NewIntVar(YNegative ? -10000 : 0, YPositive ? 10000 : 0, Guid.NewGuid().ToString());
    }

    /// <summary>
    /// The box spans both line segments; each allowed shift sign widens its own side by 10000, so
    /// the box covers every place the item may move to.
    /// </summary>
    public OverLapLocationVariableTwoDirection SetBoundingBox()
    {
        var maxScale = 10000;
        List<PdfPointInt> list =
            [PdfLineSegment1.Point1, PdfLineSegment1.Point2, PdfLineSegment2.Point1, PdfLineSegment2.Point2];
        box = new BoundingBox2D(list);
        // Subtract and Add change the corner points in place.
        if (XNegative) box.MinimumPoint.Subtract(new PdfPoint(maxScale, 0));
        if (XPositive) box.MaximumPoint.Add(new PdfPoint(maxScale, 0));
        if (YNegative) box.MinimumPoint.Subtract(new PdfPoint(0, maxScale));
        if (YPositive) box.MaximumPoint.Add(new PdfPoint(0, maxScale));
        return this;
    }

    /// <summary>
    /// box is set only by SetBoundingBox, so both items need that call before this one.
    /// </summary>
    public bool CanIntersect(OverLapLocationVariableTwoDirection other)
    {
        return box.IsIntersecting(other.box);
    }

    public OverLapLocationVariableTwoDirection SetMinimumDistance(double distance)
    {
        // The value is stored in the same hundredths scale as the direction variables; GetOffset
        // undoes that scale with 0.01.
        MinimumDistance = (long)Math.Round(distance * 100 * Conversion.PointToMillimeter);
        return this;
    }

    public OverLapLocationVariableTwoDirection SetDistanceConstraint()
    {
        // A minimum of 280 or less adds no constraint, so the item may stay where it is.
        if (MinimumDistance <= 280) return this;
        // At least one axis must move beyond the minimum distance in one direction or the other, so
        // a zero shift is ruled out on at least one axis.
        BoolVar containX = Model.NewBoolVar(Guid.NewGuid().ToString());
        BoolVar leftX = Model.NewBoolVar(Guid.NewGuid().ToString());
        Model.Add(DirectionX < -MinimumDistance).OnlyEnforceIf(containX);
        Model.Add(MinimumDistance < DirectionX).OnlyEnforceIf(leftX);

        BoolVar containY = Model.NewBoolVar(Guid.NewGuid().ToString());
        BoolVar leftY = Model.NewBoolVar(Guid.NewGuid().ToString());
        Model.Add(DirectionY < -MinimumDistance).OnlyEnforceIf(containY);
        Model.Add(MinimumDistance < DirectionY).OnlyEnforceIf(leftY);
        // At least one literal must be true, and each true literal enforces its inequality; with
        // MinimumDistance 500, DirectionX 0 and DirectionY 600 satisfy it through leftY.
        Model.AddBoolOr([containX, leftX, containY, leftY]);

        return this;
    }

    public IntVar GetDirectionX()
    {
        return DirectionX;
    }

    public IntVar GetDirectionY()
    {
        return DirectionY;
    }

    public List<BoolVar> SetConstraintBetweenRectangles(
        OverLapLocationVariableOneDirection otherOverLapLocationVariableOneDirection)
    {
        IList<PdfPointInt> points2 = otherOverLapLocationVariableOneDirection.GetOrderedPoints();
        // The other item moves along its fixed Direction2, scaled by the solver variable Lambda2.
        IntVar Lambda2 = otherOverLapLocationVariableOneDirection.GetLambda();
        PdfPointInt Direction2 = otherOverLapLocationVariableOneDirection.GetDirection();
        List<BoolVar> rc = new List<BoolVar>();
        // Side i of this item is paired with point i of the other. Nothing here requires any
        // literal to be true, so the caller has to combine the returned list.
        for (var i = 0; i < 4; i++)
        {
            //Constraint：掩饰不定式を使用し、点と線の位置関係を制約にする。
            BoolVar up = Model.NewBoolVar(Guid.NewGuid().ToString());
            PdfLineSegmentInt os1 = OrderedLineSegments[i];
            PdfPointInt os2 = points2[i];
            // This is the cross product of the shifted side with the vector to the moved point,
            // and it is negative when the point lies clockwise of the side. For example, a side
            // from (0,0) to (10,0) and a point at (5,-3), with no shifts, gives 10·(-3) − 0·5 =
            // -30.
            Model.Add((os1.Point2.GetX() - os1.Point1.GetX()) * (os2.GetY() + Lambda2 * Direction2.GetY() -
                                                                 os1.Point1.GetY() - DirectionY)
                      - (os1.Point2.GetY() - os1.Point1.GetY()) * (os2.GetX() + Lambda2 * Direction2.GetX() -
                                                                   os1.Point1.GetX() - DirectionX) < 0).OnlyEnforceIf(up);
            rc.Add(up);
        }

        return rc;
    }

    public List<BoolVar> SetConstraintBetweenRectangles(
        OverLapLocationVariableTwoDirection overLapLocationVariableTwoDirection)
    {
        IList<PdfPointInt> points2 = overLapLocationVariableTwoDirection.GetOrderedPoints();
        // Here the other item's DirectionX and DirectionY are added straight onto its point
        // coordinates.
        IntVar Lambda2 = overLapLocationVariableTwoDirection.DirectionX;
        IntVar Direction2 = overLapLocationVariableTwoDirection.DirectionY;
        List<BoolVar> rc = new List<BoolVar>();
        for (var i = 0; i < 4; i++)
        {
            //Constraint：掩饰不定式を使用し、点と線の位置関係を制約にする。
            BoolVar up = Model.NewBoolVar(Guid.NewGuid().ToString());
            PdfLineSegmentInt os1 = OrderedLineSegments[i];
            PdfPointInt os2 = points2[i];
            Model.Add((os1.Point2.GetX() - os1.Point1.GetX()) * (os2.GetY() + Direction2 - os1.Point1.GetY() -
                                                                 DirectionY)
                      - (os1.Point2.GetY() - os1.Point1.GetY()) * (os2.GetX() + Lambda2 - os1.Point1.GetX() -
                                                                   DirectionX) < 0).OnlyEnforceIf(up);
            rc.Add(up);
        }

        return rc;
    }

    public PdfPoint GetOffset()
    {
        // Solver values are valid only after a successful solve; until then the offset is (0,0). A
        // solved DirectionX of 1250 gives 12.5.
        return IsSolutionFound
            ? new PdfPoint(Solver.Value(DirectionX), Solver.Value(DirectionY)).Scale(0.01)
            : new PdfPoint(0, 0);
    }

    Type IFluentInterface.GetType()
    {
        return GetType();
    }
}

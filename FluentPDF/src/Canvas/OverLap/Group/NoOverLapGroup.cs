/*
 * Separates labels within one group by building a single OR-Tools CP-SAT problem from three kinds
 * of items: one-direction, two-direction and multi-leader. Each Add method creates an item on the
 * group's shared model and solver, records it, and returns it so the caller can configure it.
 * OptimizeLocation must be called after that configuration and only once per group. It turns every
 * relevant pair of items into a disjunction of separating literals and builds an objective from
 * the absolute shifts. It then solves the model and, on success, tells each item to read its
 * values from the shared solver.
 */
using System.Collections.Generic;
using FluentPDF.Canvas.OverLap.Variables;
using Google.OrTools.Sat;
using MoreLinq;

namespace FluentPDF.Canvas.OverLap.Group;

/// <summary>
/// One solver model per group; items in different groups are never constrained against each other.
/// </summary>
internal class NoOverLapGroup
{
    /// <summary>
    /// Only read back through GetGroupName; it takes no part in the solving.
    /// </summary>
    private readonly string groupName;
    /// <summary>
    /// The three lists keep insertion order, and OptimizeLocation walks each of them to emit pair
    /// clauses and objective terms.
    /// </summary>
    private readonly List<OverLapLocationVariableOneDirection> overlapOneDirectionObjects = [];
    private readonly List<OverLapLocationVariableTwoDirection> overlapTwoDirectionObjects = [];
    private readonly List<OverLapLocationVariableMultiLeader> overLapLocationVariableMultiLeaders = [];

    /// <summary>
    /// Every item's variables and every pair constraint are added to this one model, so the single
    /// Solve call covers the whole group.
    /// </summary>
    private readonly CpModel model;
    /// <summary>
    /// Items keep this same solver instance, so after Solve each item can read its own variable
    /// values through it.
    /// </summary>
    private readonly CpSolver solver;

    /// <summary>
    /// Each group gets a fresh model, so two groups built from the same name still solve
    /// independently.
    /// </summary>
    public NoOverLapGroup(string groupName)
    {
        this.groupName = groupName;
        model = new CpModel();
        // The solver is stopped after two seconds and may return only a feasible result.
        solver = new CpSolver { StringParameters = "max_time_in_seconds:2.0" };
    }

    public string GetGroupName()
    {
        return groupName;
    }

    /// <summary>
    /// The item is recorded before it is returned, so any item created here is included when
    /// OptimizeLocation runs, even if it is never configured.
    /// </summary>
    public OverLapLocationVariableOneDirection AddOneDirectionOverLapLocationVariable()
    {
        OverLapLocationVariableOneDirection overlapOneDirectionObject = new(model, solver);
        overlapOneDirectionObjects.Add(overlapOneDirectionObject);
        return overlapOneDirectionObject;
    }

    public OverLapLocationVariableTwoDirection AddOverLapLocationVariable()
    {
        OverLapLocationVariableTwoDirection overlapTwoDirectionObject = new(model, solver);
        overlapTwoDirectionObjects.Add(overlapTwoDirectionObject);
        return overlapTwoDirectionObject;
    }

    /// <summary>
    /// Unlike the other kinds, this item's variables and bounding box are set later by
    /// OptimizeLocation, not at creation.
    /// </summary>
    public OverLapLocationVariableMultiLeader AddOverLapMultiLeader()
    {
        OverLapLocationVariableMultiLeader overLapLocationVariableMultiLeader = new(model, solver);
        overLapLocationVariableMultiLeaders.Add(overLapLocationVariableMultiLeader);
        return overLapLocationVariableMultiLeader;
    }

    /// <summary>
    /// Adds non-overlap constraints for every pair of items, minimises the largest shift, and marks
    /// each item solved when a solution exists.
    /// </summary>
    public void OptimizeLocation()
    {
        //OverLapLocationVariableMultiLeaderの範囲の確定と制約
        foreach (var overLapLocationVariableMultiLeader in overLapLocationVariableMultiLeaders)
        {
            // Multi-leader domains and boxes are set here before the pair tests that call
            // CanIntersect.
            overLapLocationVariableMultiLeader.SetVariables(model, solver);
            // Boxes are built once, after the variables are set, and are then only read by the
            // CanIntersect tests below.
            overLapLocationVariableMultiLeader.SetBoundingBox();
        }

        //OverLapLocationVariableTwoDirection同士の制約
        for (var i = 0; i < overlapTwoDirectionObjects.Count; i++)
        {
            // Starting j at i + 1 visits each unordered pair once and never pairs an item with
            // itself; four two-direction items give 4·3/2 = 6 clauses.
            for (var j = i + 1; j < overlapTwoDirectionObjects.Count; j++)
            {
                // The pair is kept apart when at least one of the eight separating-side literals
                // from either item holds.
                List<BoolVar> orEnforcers = [];
                orEnforcers.AddRange(overlapTwoDirectionObjects[i]
                    .SetConstraintBetweenRectangles(overlapTwoDirectionObjects[j]));
                orEnforcers.AddRange(overlapTwoDirectionObjects[j]
                    .SetConstraintBetweenRectangles(overlapTwoDirectionObjects[i]));
                // AddBoolOr requires at least one of the literals to be true. The copy into a List
                // of ILiteral only changes the element type to the one the call accepts.
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }

            // These pairs get no bounding-box test, so a clause is added for every one-direction
            // item against each two-direction item.
            foreach (OverLapLocationVariableOneDirection overLapLocationVariableOneDirection in
                     overlapOneDirectionObjects)
            {
                List<BoolVar> orEnforcers = [];
                orEnforcers.AddRange(overlapTwoDirectionObjects[i]
                    .SetConstraintBetweenRectangles(overLapLocationVariableOneDirection));
                orEnforcers.AddRange(overLapLocationVariableOneDirection
                    .SetConstraintBetweenRectangles(overlapTwoDirectionObjects[i]));
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }
        }

        //OverLapLocationVariableMultiLeaderの制約
        for (var i = 0; i < overLapLocationVariableMultiLeaders.Count; i++)
        {
            //OverLapLocationVariableMultiLeader同士の制約
            for (var j = i + 1; j < overLapLocationVariableMultiLeaders.Count; j++)
            {
                // The box test skips multi-leader pairs whose widened boxes cannot meet.
                if (overLapLocationVariableMultiLeaders[i].CanIntersect(overLapLocationVariableMultiLeaders[j]))
                {
                    // Pairs rejected by CanIntersect get no clause, so the solver may let those
                    // two items overlap.
                    List<BoolVar> orEnforcers = [];
                    orEnforcers.AddRange(overLapLocationVariableMultiLeaders[i]
                        .SetConstraintBetweenRectangles(overLapLocationVariableMultiLeaders[j]));
                    orEnforcers.AddRange(overLapLocationVariableMultiLeaders[j]
                        .SetConstraintBetweenRectangles(overLapLocationVariableMultiLeaders[i]));
                    model.AddBoolOr(new List<ILiteral>(orEnforcers));
                }
            }

            //OverLapLocationVariableTwoDirectionの制約
            foreach (OverLapLocationVariableTwoDirection overlapTwoDirectionObject in overlapTwoDirectionObjects)
            {
                // The two-direction item needs a box from SetBoundingBox before this test runs.
                if (overlapTwoDirectionObject.CanIntersect(overLapLocationVariableMultiLeaders[i]))
                {
                    // The multi-leader's box was built in the first loop; the two-direction box
                    // has to come from the caller.
                    List<BoolVar> orEnforcers = [];
                    orEnforcers.AddRange(overLapLocationVariableMultiLeaders[i]
                        .SetConstraintBetweenRectangles(overlapTwoDirectionObject));
                    orEnforcers.AddRange(overlapTwoDirectionObject
                        .SetConstraintBetweenRectangles(overLapLocationVariableMultiLeaders[i]));
                    model.AddBoolOr(new List<ILiteral>(orEnforcers));
                }
            }

            //OverLapLocationVariableOneDirectionの制約
            foreach (OverLapLocationVariableOneDirection overlapOneDirectionObject in overlapOneDirectionObjects)
            {
                // One-direction items have no bounding-box filter against multi-leaders, so every
                // such pair gets a clause.
                List<BoolVar> orEnforcers = new();
                orEnforcers.AddRange(overLapLocationVariableMultiLeaders[i]
                    .SetConstraintBetweenRectangles(overlapOneDirectionObject));
                orEnforcers.AddRange(overlapOneDirectionObject
                    .SetConstraintBetweenRectangles(overLapLocationVariableMultiLeaders[i]));
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }
        }

        // One-direction pairs with two-direction items are added again here, so those clauses
        // appear twice in the model.
        for (var i = 0; i < overlapOneDirectionObjects.Count; i++)
        {
            //OverLapLocationVariableOneDirection同士の制約
            for (var j = i + 1; j < overlapOneDirectionObjects.Count; j++)
            {
                // Same pairing scheme as the two-direction loop: each unordered one-direction pair
                // once, with literals taken from both sides.
                List<BoolVar> orEnforcers = [];
                orEnforcers.AddRange(
                    overlapOneDirectionObjects[i].SetConstraintBetweenRectangles(overlapOneDirectionObjects[j]));
                orEnforcers.AddRange(
                    overlapOneDirectionObjects[j].SetConstraintBetweenRectangles(overlapOneDirectionObjects[i]));
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }

            //OverLapLocationVariableTwoDirectionの制約
            foreach (OverLapLocationVariableTwoDirection overlapTwoDirectionObject in overlapTwoDirectionObjects)
            {
                List<BoolVar> orEnforcers = new();
                orEnforcers.AddRange(
                    overlapOneDirectionObjects[i].SetConstraintBetweenRectangles(overlapTwoDirectionObject));
                orEnforcers.AddRange(
                    overlapTwoDirectionObject.SetConstraintBetweenRectangles(overlapOneDirectionObjects[i]));
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }

            //OverLapLocationVariableMultiLeaderの制約は、一回目のループで完了済みのため、省略可能
            for (var j = i + 1; j < overLapLocationVariableMultiLeaders.Count; j++)
            {
                List<BoolVar> orEnforcers = new();
                orEnforcers.AddRange(overLapLocationVariableMultiLeaders[i]
                    .SetConstraintBetweenRectangles(
                        overLapLocationVariableMultiLeaders[j]));
                orEnforcers.AddRange(overLapLocationVariableMultiLeaders[j]
                    .SetConstraintBetweenRectangles(overLapLocationVariableMultiLeaders[i]));
                model.AddBoolOr(new List<ILiteral>(orEnforcers));
            }
        }

        //目的関数の作成　指定位置から一番遠い座標の数値を最小とする
        List<IntVar> intMaxima = [];

        foreach (OverLapLocationVariableOneDirection overlapOneDirectionObject in overlapOneDirectionObjects)
        {
            // Each shift's absolute value goes into one list so the objective is the largest
            // single shift across all items and axes.
            IntVar absVal = model.NewIntVar(0, 100000, "");
            // AddAbsEquality ties absVal to the magnitude of the shift along the item's own
            // direction, so shifts of either sign count the same.
            model.AddAbsEquality(absVal, overlapOneDirectionObject.GetLambda());
            intMaxima.Add(absVal);
        }

        foreach (OverLapLocationVariableTwoDirection overlapTwoDirectionObject in overlapTwoDirectionObjects)
        {
            // X and Y enter as separate terms, so a shift of (300, -400) counts as 400 rather than
            // the Euclidean 500.
            IntVar absValX = model.NewIntVar(0, 100000, "");
            model.AddAbsEquality(absValX, overlapTwoDirectionObject.GetDirectionX());
            intMaxima.Add(absValX);
            IntVar absValY = model.NewIntVar(0, 100000, "");
            model.AddAbsEquality(absValY, overlapTwoDirectionObject.GetDirectionY());
            intMaxima.Add(absValY);
        }

        foreach (OverLapLocationVariableMultiLeader overLapLocationVariableMultiLeader in
                 overLapLocationVariableMultiLeaders)
        {
            IntVar absValX = model.NewIntVar(0, 100000, "");
            model.AddAbsEquality(absValX, overLapLocationVariableMultiLeader.GetDirectionX());
            intMaxima.Add(absValX);
            IntVar absValY = model.NewIntVar(0, 100000, "");
            model.AddAbsEquality(absValY, overLapLocationVariableMultiLeader.GetDirectionY());
            intMaxima.Add(absValY);
        }

        // Minimising the maximum spreads the moves so no item is shifted much further than the
        // rest.
        IntVar max = model.NewIntVar(0, 10000000, "max");
        // max is bound to the largest collected term; for terms 120, 400 and 35 it equals 400.
        model.AddMaxEquality(max, intMaxima);
        // Only the largest shift is minimised, so once that bound is met the smaller shifts are
        // not pushed any lower.
        model.Minimize(max);
        // Solve blocks until it proves optimality, finds the problem infeasible, or reaches the
        // two-second limit set in the constructor.
        CpSolverStatus solverStatus = solver.Solve(model);
        // On any other status no item is marked solved, so every GetOffset returns zero.
        if (solverStatus == CpSolverStatus.Optimal || solverStatus == CpSolverStatus.Feasible)
        {
            // Marking each item tells its GetOffset to read its solved values instead of returning
            // zero.
            foreach (OverLapLocationVariableOneDirection overlapOneDirectionObject in overlapOneDirectionObjects)
                overlapOneDirectionObject.SolutionFound();
            foreach (OverLapLocationVariableTwoDirection overlapTwoDirectionObject in overlapTwoDirectionObjects)
                overlapTwoDirectionObject.SolutionFound();
            foreach (OverLapLocationVariableMultiLeader overLapLocationVariableMultiLeader in
                     overLapLocationVariableMultiLeaders)
                overLapLocationVariableMultiLeader.SolutionFound();
        }
    }
}

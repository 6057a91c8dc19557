/*
 * Models one edge section of a shell element in a plastic optimization built on an OR-Tools linear
 * solver. Edges first link to coinciding edges of other shell elements and to matching line
 * supports. Then, for each load combination, SetResultantForceInLoadCombination creates fresh edge
 * variables and line constraints, and AddEquilibriumConstraintBetweenEdges ties the forces of the
 * linked edges and supports together. A shared flag keeps each linked group from getting that
 * equilibrium twice. After solving, SetEdgeResultant and ConvertToDimensionResult read the
 * variables back into results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Storey;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Geometry;
using PrefabPrint.PlasticOptimization.Utilization;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Plastic;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.Services;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;

namespace PrefabPrint.PlasticOptimization.Elements;

public class PlasticEdge : PlasticLine
{
    /// <summary>
    /// Owning shell element; it supplies the plane, load combination, material limits and element
    /// stiffnesses used throughout.
    /// </summary>
    private readonly PlasticShellElement shellElement;
    /// <summary>
    /// Set on this edge and on every connected edge once their shared equilibrium constraints
    /// exist, so the group is constrained only once per load combination; cleared when new
    /// variables are built.
    /// </summary>
    private bool equilibriumBetweenEdgesConstraintAdded;

    /// <summary>
    /// Builds VertexId from the shell element id, the edge id and the section number, giving for
    /// example "S3E7S0" for element 3, edge 7, section 0. The detach flag passed to the limits is
    /// true only for DetachEnum.YLocalDirectionTension.
    /// </summary>
    public PlasticEdge(Solver solver, int uniqueEdgeId, PlasticShellElement shellElement, IEdgeConnection edgeConnection, double start,
        LineSegment3D lineSegment, Matrix3X3 localToGlobalRotation, int edgeSectionNumber = 0, bool isFakeEdge = false) : base(solver,
        uniqueEdgeId, edgeConnection, start, lineSegment, localToGlobalRotation, edgeSectionNumber, false)
    {
        IsFakeEdge = isFakeEdge;
        this.shellElement = shellElement;
        // ReSharper disable once VirtualMemberCallInConstructor
        VertexId = $"S{shellElement.GetUniqueElementId()}E{GetUniqueId()}S{GetSectionNumber()}";
        // ReSharper disable once VirtualMemberCallInConstructor
        PlasticEdgeLimits = new PlasticEdgeLimits3D(this, shellElement.MaterialLimits, Resultant, edgeConnection.PlasticLimits,
            edgeConnection.Stiffnesses, edgeConnection.Detach == DetachEnum.YLocalDirectionTension, edgeConnection.FrictionCoefficient);
    }

    /// <summary>
    /// Edges of other shell elements whose segment matches this one to precision 3; only this
    /// edge's list is appended by ConnectOtherElementEdges.
    /// </summary>
    public List<PlasticEdge> ConnectedTo { get; } = new();
    /// <summary>
    /// Supports whose segment equals this edge exactly; ConnectSupports links them in both
    /// directions.
    /// </summary>
    public List<PlasticLineSupport> ConnectedSupports { get; } = new();

    public PlasticEdgeLimits3D PlasticEdgeLimits { get; protected set; }
    public bool IsFakeEdge { get; }

    public PlasticShellElement GetShellElement()
    {
        return shellElement;
    }

    /// <summary>
    /// With exactly one connected edge lying in the same plane, the limit is the Minimum of both
    /// edges' limits, both taken for this shell's load combination. In every other case, including
    /// several connected edges, the edge's own limit is used.
    /// </summary>
    public override IEdgeForce3D GetPlasticEdgeLimit()
    {
        if (ConnectedTo.Count == 1)
        {
            var connectedPlasticEdge = ConnectedTo.First();
            if (shellElement.GetPlane().Equals(connectedPlasticEdge.shellElement.GetPlane()))
            {
                return PlasticEdgeLimits.GetPlasticLimitForLoadCombination(shellElement.GetLoadCombination())
                    .Minimum(connectedPlasticEdge.PlasticEdgeLimits.GetPlasticLimitForLoadCombination(shellElement
                        .GetLoadCombination()));
            }
        }

        return PlasticEdgeLimits.GetPlasticLimitForLoadCombination(shellElement.GetLoadCombination());
    }

    public void SetResultantForceInLoadCombination(List<Variable> utilizationSlacks, bool addSlack)
    {
        // Stale equilibrium state from a previous load combination is dropped, because the
        // variables it referred to are replaced below.
        equilibriumBetweenEdgesConstraintAdded = false;
        // Without an in-plane Y partner, the Y-direction limit is forced to 0.
        if (!IsConnectedInPlaneY()) PlasticEdgeLimits.SetYDirectionTo0();

        // Variables must exist before AddEquilibriumConstraintBetweenEdges, which uses this edge's
        // EdgeVariables without a null check.
        EdgeVariables = new EdgeVariables(this, Solver);
        var lineConstraints = new LineConstraints(Solver, this, utilizationSlacks, addSlack);
        lineConstraints.SetConstraints(IsFree());
        equilibriumBetweenEdgesConstraintAdded = false;
    }

    /// <summary>
    /// True when any support is connected, or when a coplanar connected edge has a Y compression or
    /// Y tension limit above 0.1. For example, a coplanar edge with compression 0.05 and tension 0
    /// does not count.
    /// </summary>
    public bool IsConnectedInPlaneY()
    {
        if (ConnectedSupports.Any()) return true;
        foreach (var connection in ConnectedTo.Where(plasticEdge => plasticEdge.GetShellElement().GetPlane()
                                              .Equals(GetShellElement().GetPlane())))
        {
            if (0.1 < connection.GetPlasticEdgeLimit().GetYCompression()) return true;
            if (0.1 < connection.GetPlasticEdgeLimit().GetYTension()) return true;
        }

        return false;
    }

    /// <summary>
    /// A cheap bounding-box test on the segment filters out elements before their edges are
    /// compared.
    /// </summary>
    public void ConnectElements(IEnumerable<PlasticShellElement> otherElements)
    {
        foreach (var otherElement in otherElements)
            if (otherElement.IsBoxIntersecting(Get3DLineSegment()))
                ConnectOtherElementEdges(otherElement);
    }

    public void ConnectSupports(IEnumerable<PlasticLineSupport> supports)
    {
        foreach (var support in supports)
        {
            // Supports need exact segment equality, while edges match to precision 3.
            if (!support.Get3DLineSegment().Equals(LineSegment)) continue;
                    support.SetIsAddedToEquationSystem();
                    ConnectedSupports.Add(support);
                    support.ConnectedTo.Add(this);
        }
    }

    public DimensionResult ConvertToDimensionResult()
    {
        return new DimensionResultConverter(this).ConvertToDimensionResult();
    }

    public bool IsEquilibriumBetweenEdgesConstraintAdded()
    {
        return equilibriumBetweenEdgesConstraintAdded;
    }

    public PlasticEdge EquilibriumBetweenEdgesConstraintAdded()
    {
        equilibriumBetweenEdgesConstraintAdded = true;
        return this;
    }

    /// <summary>
    /// Returns false, leaving the edge unchanged, when the splitter finds no reason to split.
    /// Otherwise the owning shell element performs the split with the computed points, this edge's
    /// connection and its rotation.
    /// </summary>
    public bool SplitEdge(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports)
    {
        var plasticLineSplitter = new PlasticLineSplitter(this, otherElements, supports);
        if (!plasticLineSplitter.ShallEdgeBeSplit()) return false;
        
        shellElement.SplitEdge(this, plasticLineSplitter.GetPointsToSplitItInto(), EdgeConnection, LocalToGlobalRotation);
        return true;
    }

    public bool IsEdgeConnectedToEdgeConnectedToStorey(IStorey storey)
    {
        // Compares the storey of each connected edge's shell element with the storey's Guid.
        return ConnectedTo.Any(plasticEdge => plasticEdge.GetShellElement().GetShell().Element.Storey == storey.Guid);
    }

    /// <summary>
    /// Only other elements lying on this edge's plane and whose shell box intersects the edge
    /// receive a fake edge; no connector is created when none qualify.
    /// </summary>
    public void AddFakeEdgeToOtherElements(IEnumerable<PlasticShellElement> otherElements)
    {
        var shellElements = otherElements
            .Where(plasticShellElement => plasticShellElement.IsOnPlane(this) && plasticShellElement.GetShell().IsBoxIntersecting(this))
            .ToList();

        if (!shellElements.Any()) return;

        var edgeConnectorWithOutEdgeConnection = new EdgeConnectorWithOutEdgeConnection(this);
        foreach (var otherElement in shellElements)
        {
            edgeConnectorWithOutEdgeConnection.AddFakeEdgeToOtherPlasticElement(otherElement);
        }
    }

    private void ConnectOtherElementEdges(PlasticShellElement otherShellElement)
    {
        // Repeats the box test with the segment's bounding box before the element's edges are
        // searched.
        if (!otherShellElement.IsBoxIntersecting(LineSegment.GetBoundingBox3D())) return;
        var edges = otherShellElement.GetEdges()
            .GetIntersectingBox3D(Get3DLineSegment().GetBoundingBox3D());
        foreach (var edge in edges)
        {
            // Edges whose boxes overlap but whose segments differ beyond precision 3 are skipped.
            if (!edge.Get3DLineSegment().Equals(LineSegment, precision: 3))
                continue;
            ConnectedTo.Add(edge);
        }
    }

    /// <summary>
    /// An edge is free when it has neither connected edges nor supports.
    /// </summary>
    public bool IsFree()
    {
        if (0 < ConnectedTo.Count) return false;
        return !ConnectedSupports.Any();
    }

    public void AddEquilibriumConstraintBetweenEdges()
    {
        if (IsEquilibriumBetweenEdgesConstraintAdded()) return;
        // Free edges, or edges whose limit is free, take no equilibrium constraints.
        if (IsFree() || GetPlasticEdgeLimit().IsFree()) return;
        var edges = new List<PlasticEdge> { this };
        edges.AddRange(ConnectedTo);
        // Connected edges can lie in different planes; Y equilibrium is set per plane while X
        // equilibrium spans all of them.
        var uniquePlanes = edges.Select(x => x.shellElement).GetUniquePlanes();

        AddForceXConstraint();
        foreach (var uniquePlane in uniquePlanes)
            AddForceYConstraint(edges.Where(x => x.shellElement.GetShell().Element.GetPlane().NormalVector3D.IsParallel(uniquePlane.NormalVector3D, 4)));

        // Marking the connected edges too stops each of them from adding the same group
        // constraints again.
        EquilibriumBetweenEdgesConstraintAdded();
        foreach (var plasticEdge in ConnectedTo)
            plasticEdge.EquilibriumBetweenEdgesConstraintAdded();
    }

    public bool Error()
    {
        // An edge without variables, such as one never set up for a load combination, reports no
        // error.
        return EdgeVariables is not { } ? false : EdgeVariables.Error();
    }

    /// <summary>
    /// Utilization is maximum shear over ultimate shear; for example, 5 over 20 gives 0.25. Shear
    /// below 0.001 counts as 0.
    /// </summary>
    public double MaximumShearUtilization()
    {
        if (EdgeVariables is not { } edgeVariables) return 0;

        var maximumShear = edgeVariables.GetMaximumShear();
        if (maximumShear < 0.001) return 0;

        return maximumShear / PlasticEdgeLimits.GetUltimate().GetShear();
    }

    public void SetEdgeResultant()
    {
        // A free edge has no constraints to read, so its force X, force Y and moment are set to 0
        // instead.
        if (!IsFree())
            EdgeVariables.SetResultant();
        else
            Resultant
                .SetForceX(0)
                .ForceY.SetForce(0)
                .SetMoment(0);
    }

    private void AddForceXConstraint()
    {
        // The constraint uses this edge's unit force directions. This edge's own variables join
        // unconditionally; connected edges join only when their limit is not free.
        var equilibriumConstraints = new EquilibriumConstraints(Solver, Resultant.GetUnitForceX(), Resultant.GetUnitForceY(), Resultant.GetUnitForceZ());
        EdgeVariables.AddForceXConstraint(equilibriumConstraints);
        foreach (var otherEdge in ConnectedTo.Where(x => !x.GetPlasticEdgeLimit().IsFree()).ToList())
            otherEdge.EdgeVariables?.AddForceXConstraint(equilibriumConstraints);

        foreach (var support in ConnectedSupports)
            support.EdgeVariables?.SupportInPlaneXAddForceConstraint(equilibriumConstraints);
    }

    private void AddForceYConstraint(IEnumerable<PlasticLine> plasticEdges)
    {

        // Lines with free limits are excluded; with none left, no Y constraint is made for this
        // plane. The first remaining line supplies the unit directions.
        var plasticLines = plasticEdges.Where(x => !x.GetPlasticEdgeLimit().IsFree()).ToList();
        if(!plasticLines.Any())
            return;
        var plasticLine = plasticLines.First();
        var equilibriumConstraints = new EquilibriumConstraints(Solver, plasticLine.Resultant.GetUnitForceX(),
            plasticLine.Resultant.GetUnitForceY(), plasticLine.Resultant.GetUnitForceZ());
        foreach (var otherEdge in plasticLines)
            otherEdge.EdgeVariables?.AddForceYConstraint(equilibriumConstraints);
        
        // Every plane group adds the connected supports' in-plane Y contributions.
        foreach (var support in ConnectedSupports)
            support.EdgeVariables?.SupportInPlaneYAddForceConstraint(equilibriumConstraints);
    }

    /// <summary>
    /// Transforms the edge stiffnesses to global axes and subtracts them from the shell element
    /// stiffnesses for all six directions, negative and positive sides alike. The remainder is then
    /// combined with the edge's own stiffnesses by GetMinimumStiffnesses. For example, a shell
    /// MovingLocalX.Positive of 100 and an edge value of 30 leave 70 before that step.
    /// </summary>
    internal IStiffnesses GetEdgeStiffnessesLimitForWholeShell()
    {
        var myEdgeStiffnesses = EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());
        var shellElementStiffnesses = shellElement.GetElementStiffnesses();

        shellElementStiffnesses.MovingLocalX.Negative -= myEdgeStiffnesses.MovingLocalX.Negative;
        shellElementStiffnesses.MovingLocalX.Positive -= myEdgeStiffnesses.MovingLocalX.Positive;

        shellElementStiffnesses.MovingLocalY.Negative -= myEdgeStiffnesses.MovingLocalY.Negative;
        shellElementStiffnesses.MovingLocalY.Positive -= myEdgeStiffnesses.MovingLocalY.Positive;

        shellElementStiffnesses.MovingLocalZ.Negative -= myEdgeStiffnesses.MovingLocalZ.Negative;
        shellElementStiffnesses.MovingLocalZ.Positive -= myEdgeStiffnesses.MovingLocalZ.Positive;

        shellElementStiffnesses.RotationLocalX.Negative -= myEdgeStiffnesses.RotationLocalX.Negative;
        shellElementStiffnesses.RotationLocalX.Positive -= myEdgeStiffnesses.RotationLocalX.Positive;

        shellElementStiffnesses.RotationLocalY.Negative -= myEdgeStiffnesses.RotationLocalY.Negative;
        shellElementStiffnesses.RotationLocalY.Positive -= myEdgeStiffnesses.RotationLocalY.Positive;

        shellElementStiffnesses.RotationLocalZ.Negative -= myEdgeStiffnesses.RotationLocalZ.Negative;
        shellElementStiffnesses.RotationLocalZ.Positive -= myEdgeStiffnesses.RotationLocalZ.Positive;

        return shellElementStiffnesses.GetMinimumStiffnesses(myEdgeStiffnesses);
    }

    internal IPlasticLimits GetEdgePlasticLimitLimitForWholeShell()
    {
        // The limit is first derived from the edge stiffnesses and then turned to global axes,
        // unlike GetGlobalPlasticLimits.
        var myEdgePlasticLimit = EdgeConnection.PlasticLimits.GetLimit(EdgeConnection.Stiffnesses)
            .TransformToGlobal(GetQuaternion());
        var shellElementPlasticLimits = shellElement.GetElementPlasticLimits();

        shellElementPlasticLimits.MovingLocalX.Negative -= myEdgePlasticLimit.MovingLocalX.Negative;
        shellElementPlasticLimits.MovingLocalX.Positive -= myEdgePlasticLimit.MovingLocalX.Positive;

        shellElementPlasticLimits.MovingLocalY.Negative -= myEdgePlasticLimit.MovingLocalY.Negative;
        shellElementPlasticLimits.MovingLocalY.Positive -= myEdgePlasticLimit.MovingLocalY.Positive;

        shellElementPlasticLimits.MovingLocalZ.Negative -= myEdgePlasticLimit.MovingLocalZ.Negative;
        shellElementPlasticLimits.MovingLocalZ.Positive -= myEdgePlasticLimit.MovingLocalZ.Positive;

        shellElementPlasticLimits.RotationLocalX.Negative -= myEdgePlasticLimit.RotationLocalX.Negative;
        shellElementPlasticLimits.RotationLocalX.Positive -= myEdgePlasticLimit.RotationLocalX.Positive;

        shellElementPlasticLimits.RotationLocalY.Negative -= myEdgePlasticLimit.RotationLocalY.Negative;
        shellElementPlasticLimits.RotationLocalY.Positive -= myEdgePlasticLimit.RotationLocalY.Positive;

        shellElementPlasticLimits.RotationLocalZ.Negative -= myEdgePlasticLimit.RotationLocalZ.Negative;
        shellElementPlasticLimits.RotationLocalZ.Positive -= myEdgePlasticLimit.RotationLocalZ.Positive;

        // The argument order is reversed from the stiffness case: the edge limit calls the minimum
        // with the reduced shell limits.
        return myEdgePlasticLimit.GetMinimumPlasticLimits(shellElementPlasticLimits);
    }

    /// <summary>
    /// Rebuilds only the limits from the given connection, with the same detach and friction rules
    /// as the constructor; the EdgeConnection property itself is left as it was.
    /// </summary>
    internal void SetLimit(IEdgeConnection edgeConnection)
    {
        PlasticEdgeLimits = new PlasticEdgeLimits3D(this, shellElement.MaterialLimits, Resultant, edgeConnection.PlasticLimits,
            edgeConnection.Stiffnesses, edgeConnection.Detach == DetachEnum.YLocalDirectionTension, edgeConnection.FrictionCoefficient);
    }

    internal IStiffnesses GetGlobalStiffnesses()
    {
        return EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());
    }

    /// <summary>
    /// Transforms the raw plastic limits without deriving them from stiffnesses first.
    /// </summary>
    internal IPlasticLimits GetGlobalPlasticLimits()
    {
        return EdgeConnection.PlasticLimits.TransformToGlobal(GetQuaternion());
    }
}

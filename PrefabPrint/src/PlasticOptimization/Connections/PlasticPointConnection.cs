/*
 * Represents a point connection in the plastic optimization, holding its location, three local
 * axes normalized in the constructor, an optional variable collection and an optional
 * load-combination force. AddToForceConstraint feeds the three motion variables into the
 * equilibrium constraints along the axes, and after solving, the resultant methods read the
 * variables back into global vectors and moments. The result getters read VariableCollection
 * directly, so SetVariables has to run first; AddToForceConstraint instead does nothing while it
 * is unset.
 */
using System;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;
using Common.Geometry;
using Domain.Models.Dimension.Loads;

namespace PrefabPrint.PlasticOptimization.Connections;

public class PlasticPointConnection : IPlasticPointConnection
{
    internal PlasticPointVariableCollection VariableCollection;
    internal readonly Point3D Location;
    internal readonly Point3D XDirection;
    internal readonly Point3D YDirection;
    internal readonly Point3D ZDirection;
    internal LoadCombinationForce3D Force;

    public PlasticPointConnection(Point3D location, Point3D xDirection, Point3D yDirection, Point3D zDirection)
    {
        this.Location = location;
        // Unit axes make a variable's resultant equal to its global component along that axis.
        this.XDirection = xDirection.ConvertToUnitVector();
        this.YDirection = yDirection.ConvertToUnitVector();
        this.ZDirection = zDirection.ConvertToUnitVector();
    }
        
    public void AddToForceConstraint(EquilibriumConstraints equilibriumConstraints)
    {
        if (VariableCollection != null)
        {
            VariableCollection.MotionXVariable.AddForceToForceConstraint3D(equilibriumConstraints, XDirection);
            VariableCollection.MotionYVariable.AddForceToForceConstraint3D(equilibriumConstraints, YDirection);
            VariableCollection.MotionZVariable.AddForceToForceConstraint3D(equilibriumConstraints, ZDirection);
        }
    }
        

    public Forces3D GetForces(Guid loadCombinationGuid)
    {
        // Without a force, an empty Forces3D is returned for any load combination.
        if (Force != null)
        {
            return Force.GetLoadCombinationForce(loadCombinationGuid);
        }
            
        return new Forces3D();
    }

    public void SetVariables(PlasticPointVariableCollection trussVariables)
    {
        this.VariableCollection = trussVariables;
    }

    public Point3D GetLocation()
    {
        return this.Location;
    }
        
    public Point3D GetGlobalResultantNoMass()
    {
        // Works on copies so scaling cannot change the stored axes; e.g. axes along X, Y, Z with
        // resultants 2, 0, 3 give (2,0,3).
        Point3D value = this.XDirection.DeepCopy().Scale(this.VariableCollection.MotionXVariable.GetResultant());
        value.Add(this.YDirection.DeepCopy().Scale(this.VariableCollection.MotionYVariable.GetResultant()));
        value.Add(this.ZDirection.DeepCopy().Scale(this.VariableCollection.MotionZVariable.GetResultant()));
        return value;
    }

    public Point3D GetMomentArmFromPoint(Point3D momentAround)
    {
        return new Point3D(this.Location, momentAround);
    }
        
    /// <summary>
    /// Takes the perpendicular vector from momentAround to the line through Location along
    /// direction, then crosses it with direction.
    /// </summary>
    public Point3D GetMomentArmFromPoint(Point3D momentAround, Point3D direction)
    {
        return Line3D.NewLine().StartPoint(this.Location).Direction(direction).PerpendicularVectorFromPointToLine(momentAround)
            .CrossProduct(direction);
    }
        
    public Point3D GetMomentAroundPointNoMass(Point3D momentAround)
    {
        // Rotation resultants add directly along the axes; the moment of the translational
        // resultant about momentAround is added afterwards.
        Point3D value = this.XDirection.DeepCopy().Scale(this.VariableCollection.RotationXVariable.GetResultant());
        value.Add(this.YDirection.DeepCopy().Scale(this.VariableCollection.RotationYVariable.GetResultant()));
        value.Add(this.ZDirection.DeepCopy().Scale(this.VariableCollection.RotationZVariable.GetResultant()));
        value.Add(this.GetGlobalResultantNoMass().CrossProduct(this.GetMomentArmFromPoint(momentAround)));
        return value;
    }
}

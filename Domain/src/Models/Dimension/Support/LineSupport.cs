/*
 * A support along a straight segment from Start to End, whose quaternion Rotation supplies its
 * left, up and forward vectors as local X, Y and Z. Analysis results arrive as force and moment
 * distributions per local component and are turned into LineLoad3D objects placed along local X
 * from Start. Rotate changes the points and orientation in place, and ConvertToDto hands out the
 * object itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;
using Domain.Interfaces;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.Models.Dimension.Support
{
    public class LineSupport : LineSupportDto, ILineSupport, IDto<LineSupportDto>
    {
        public LineSupport(
          Point3D start,
          Point3D end,
          Point3D normalVector)
        {
            Start = start;
            End = end;
            // Local X runs from Start to End and the normal gives the second axis. The normal is
            // deep-copied before being made a unit vector, so the caller's vector keeps its
            // length.
            Matrix3X3 matrix3X3 = new Matrix3X3(new Point3D(Start, End).ConvertToUnitVector(), normalVector.DeepCopy().ConvertToUnitVector());
            Rotation = matrix3X3.ConvertTransformationMatrixToQuaternion();
        }

        public LineSupport()
        {
        }

        public LineSupport(LineSupportDto dto)
        {
            // Takes references from the DTO rather than copies, so Start, End and Rotation stay
            // shared with it.
            Guid = dto.Guid;
            Name = dto.Name;
            Start = dto.Start;
            End = dto.End;
            Rotation = dto.Rotation;
            EdgeType = dto.EdgeType;
        }

        public Point3D ForceDirection(ForceType forceType)
        {
            // A force and the moment about the same axis resolve to the same local direction; any
            // other value throws ArgumentOutOfRangeException.
            switch (forceType)
            {
                case ForceType.ForceX:
                    return GetXDirection();
                case ForceType.ForceY:
                    return GetYDirection();
                case ForceType.ForceZ:
                    return GetZDirection();
                case ForceType.MomentX:
                    return GetXDirection();
                case ForceType.MomentY:
                    return GetYDirection();
                case ForceType.MomentZ:
                    return GetZDirection();
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        public LineSupportDto ConvertToDto()
        {
            return this;
        }

        public List<Point2D> TransformPointsTo2D(Quaternion quaternion)
        {
            return new List<Point2D>
            {
                Start.TransformToPoint2D(quaternion),
                End.TransformToPoint2D(quaternion)
            };
        }

        public Point3D GetXDirection()
        {
            return Rotation.GetLeftVector();
        }

        public Point3D GetYDirection()
        {
            return Rotation.GetUpVector();
        }

        public Point3D GetZDirection()
        {
            return Rotation.GetForwardVector();
        }

        public IEnumerable<ILineLoad3D> GetResultAsLineLoads(IDimensionResult lineSupportResult)
        {
            List<ILineLoad3D> iLineLoad3DList = new List<ILineLoad3D>();
            // A null result gives an empty list; otherwise force loads come before moment loads.
            if (lineSupportResult == null)
                return iLineLoad3DList;
            iLineLoad3DList.AddRange(GetResultAsLineLoads(lineSupportResult.ForceDistribution, LoadType.Force));
            iLineLoad3DList.AddRange(GetResultAsLineLoads(lineSupportResult.MomentDistribution, LoadType.Moment));
            return iLineLoad3DList;
        }

        public IEnumerable<ILineLoad3D> GetResultAsLineLoads(IForceDistribution forces, LoadType loadType)
        {
            List<ILineLoad3D> iLineLoad3DList = new List<ILineLoad3D>();
            if (forces == null)
                return iLineLoad3DList;
            // Each component's distributions become loads along the matching local direction;
            // those for which AnyLoad(2) is false are dropped.
            iLineLoad3DList.AddRange(forces.X
                .Select(lineDistribution => LineDistributionToLoad(lineDistribution, loadType, GetXDirection()))
                .Where(x => x.AnyLoad(2)));
            iLineLoad3DList.AddRange(forces.Y
                .Select(lineDistribution => LineDistributionToLoad(lineDistribution, loadType, GetYDirection()))
                .Where(x => x.AnyLoad(2)));
            iLineLoad3DList.AddRange(forces.Z
                .Select(lineDistribution => LineDistributionToLoad(lineDistribution, loadType, GetZDirection()))
                .Where(x => x.AnyLoad(2)));
            return iLineLoad3DList;
        }

        private ILineLoad3D LineDistributionToLoad(ILineDistribution distribution, LoadType loadType, Point3D loadDirection)
        {
            // Positions are measured from Start along local X. With Start (0, 0, 0), X direction
            // (1, 0, 0), x1 = 0.5 and x2 = 2, the load runs from (0.5, 0, 0) to (2, 0, 0). Start
            // is deep-copied so Add doesn't move the support, and each load gets a new Guid.
            return new LineLoad3D
            {
                Guid = System.Guid.NewGuid(),
                Start = Start.DeepCopy().Add(GetXDirection().Scale(distribution.x1)),
                End = Start.DeepCopy().Add(GetXDirection().Scale(distribution.x2)),
                LoadType = loadType,
                StartValue = distribution.y1,
                EndValue = distribution.y2,
                Direction = loadDirection
            };
        }

        public Point3D Get3DDirection()
        {
            // A unit vector from Start to End, taken from the points rather than from Rotation.
            return new Point3D(Start, End).ConvertToUnitVector();
        }

        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(Start).EndPoint(End);
        }

        public LineSegment3D Get3DLineSegment()
        {
            return Common.Geometry.LineSegment3D.NewLineSegment().Point1(Start).Point2(End);
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Start, End);
        }

        public ILineSupport DeepCopy()
        {
            ILineSupport lineSupport = new LineSupport()
            {
                Name = Name,
                Start = Start.DeepCopy(),
                End = End.DeepCopy(),
                Rotation = Rotation.DeepCopy(),
                EdgeType = EdgeType
            };
            return lineSupport;
        }

        public ILineSupport ShallowCopy()
        {
            // The Start, End and Rotation objects are shared with the original, so in-place
            // changes to them show in both.
            return (ILineSupport)MemberwiseClone();
        }

        public ILineSupport Rotate(Quaternion quaternion)
        {
            // Start and End are rotated through their own Rotate calls. The orientation is then
            // rebuilt from the rotated local X and Y vectors alone.
            Start.Rotate(quaternion);
            End.Rotate(quaternion);
            Point3D point3D1 = Rotation.GetLeftVector().Rotate(quaternion);
            Point3D point3D2 = Rotation.GetUpVector().Rotate(quaternion);
            Matrix3X3 matrix3X3 = new Matrix3X3(point3D1, point3D2);
            Rotation = matrix3X3.ConvertTransformationMatrixToQuaternion();
            return this;
        }
    }
}

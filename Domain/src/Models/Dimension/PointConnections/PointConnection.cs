/*
 * A point connection built from its data transfer object; the dto constructor, the copies and
 * equality decide which data is shared and what counts as the same connection.
 */
using System;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.PointConnections;

namespace Domain.Models.Dimension.PointConnections
{
    /// <summary>
    /// Connection at one or more points between the referenced elements, oriented by its
    /// quaternion and typed by the Guid of a point connection type.
    /// </summary>
    public class PointConnection : PointConnectionDto, IPointConnection, IDto<PointConnectionDto>
    {
        public PointConnection()
        {
        }

        public PointConnection(PointConnectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            // Points and ElementReferences are the dto's own collections, so the dto and this
            // object share them.
            Points = dto.Points;
            Quaternion = dto.Quaternion;
            PointConnectionType = dto.PointConnectionType;
            ElementReferences = dto.ElementReferences;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Points);
        }

        public IPointConnection DeepCopy()
        {
            // Calls DeepCopy on each point and on the quaternion and builds a new reference list,
            // so editing those collections on the copy leaves this object alone.
            return new PointConnection
            {
                Guid = Guid,
                Name = Name,
                Points = Points?.Select(point => point.DeepCopy()).ToList(),
                Quaternion = Quaternion?.DeepCopy(),
                PointConnectionType = PointConnectionType,
                ElementReferences = ElementReferences?.ToList()
            };
        }

        public IPointConnection ShallowCopy()
        {
            // The collections and the quaternion stay shared with the original.
            return (IPointConnection)MemberwiseClone();
        }

        public bool Equals(IPointConnection other)
        {
            if (other == null) return false;
            // Points, quaternion and element references are not compared.
            return Guid == other.Guid && Name == other.Name && PointConnectionType == other.PointConnectionType;
        }

        public PointConnectionDto ConvertToDto()
        {
            // Returns this object itself, so changes to the dto change the connection.
            return this;
        }
    }
}

/*
 * Holds where a selection sits: its plane, storey, 2D and 3D bounding boxes with and without
 * anchorage, and a rotation quaternion.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Common;
using System;

namespace PrefabPrint.Services.Selector;

public class LocationObject : ICloneable<LocationObject>, IClear<LocationObject>
{
    public Plane Plane { get; set; }
    public Guid StoreyGuid { get; set; }
    public BoundingBox2D BoundingBox2D { get; set; }
    public BoundingBox3D BoundingBox3D { get; set; }
    public BoundingBox2D BoundingBoxExcludingAnchorage2D { get; set; }
    public BoundingBox3D BoundingBoxExcludingAnchorage3D { get; set; }
    public Quaternion Quaternion { get; set; }

    public LocationObject DeepCopy() => new()
    {
        Plane = Plane.DeepCopy(),
        StoreyGuid = StoreyGuid,
        BoundingBox2D = BoundingBox2D.DeepCopy(),
        BoundingBoxExcludingAnchorage2D = BoundingBoxExcludingAnchorage2D.DeepCopy(),
        Quaternion = Quaternion.DeepCopy()
    };

    /// <summary>
    /// The clone shares the plane, box and quaternion objects, so changing one of them through
    /// either copy changes both.
    /// </summary>
    public LocationObject ShallowCopy() => (LocationObject)MemberwiseClone();

    /// <summary>
    /// Clear replaces each property with null or Guid.Empty instead of mutating the objects, so a
    /// shallow copy taken before keeps its values.
    /// </summary>
    public LocationObject Clear()
    {
        Plane = null;
        StoreyGuid = Guid.Empty;
        BoundingBox2D = null;
        BoundingBox3D = null;
        BoundingBoxExcludingAnchorage2D = null;
        BoundingBoxExcludingAnchorage3D = null;
        Quaternion = null;
        return this;
    }
}

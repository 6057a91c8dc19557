/*
 * Gives the 3D bounding box of the building.
 */
using Common.Geometry;

namespace Domain.Services.Building
{
    public interface IBuildingService
    {
        BoundingBox3D GetBoundingBox();
    }
}

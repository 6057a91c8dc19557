/*
 * Adds a single Position point to the shared SupportDto fields.
 */
using Common.Geometry;

namespace Domain.DataTransferObject.Support
{
    public class PointSupportDto : SupportDto
    {
        public Common.Geometry.Point3D Position
        {
            set;
            get;
        }
    }
}

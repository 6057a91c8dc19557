/*
 * Adds a GeometryDto to SupportDto to describe the supported surface.
 */
using Domain.DataTransferObject.GeometryParts;

namespace Domain.DataTransferObject.Support
{
    public class SurfaceSupportDto : SupportDto
    {
        public GeometryDto Geometry
        {
            set;
            get;
        }
    }
}

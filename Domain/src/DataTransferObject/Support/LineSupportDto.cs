/*
 * Adds Start and End points to SupportDto, placing the support between those points.
 */
using Common.Geometry;

namespace Domain.DataTransferObject.Support
{
    public class LineSupportDto : SupportDto
    {

        public Point3D Start
        {
            get;
            set;
        }

        public Point3D End
        {
            get;
            set;
        }
    }
}

/*
 * Common fields for line, point and surface supports: name, Guid, rotation and EdgeType, which is
 * a Guid reference rather than an enum.
 */
using System;

namespace Domain.DataTransferObject.Support
{
    public class SupportDto
    {
        public String Name
        {
            get;
            set;
        }

        public Guid Guid
        {
            get;
            set;
        }

        public Common.Geometry.Quaternion Rotation
        {
            get;
            set;
        }

        public Guid EdgeType
        {
            get;
            set;
        }
    }
}

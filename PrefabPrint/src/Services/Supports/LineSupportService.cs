/*
 * Finds the line supports on a plane that can carry force along the plane's normal. A support
 * qualifies when its local Y or Z axis is not perpendicular to the normal and the edge connection
 * it refers to has a non-free stiffness along that same axis.
 */
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.Services.Plane;
using Domain.UnitOfWork;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.Supports
{
    public class LineSupportService
    {
        private readonly IUnitOfWork unitOfWork;

        public LineSupportService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IList<ILineSupport> GetAllWithStiffnessInNormalForceDirection(Plane plane)
        {
            return unitOfWork.LineSupportRepository
                .GetAllOnPlane(plane)
                .Where(lineSupport => AnyStiffnessInNormalForceDirection(lineSupport, plane.NormalVector3D))
                .ToList();
        }
         
        /// <summary>
        /// Local X is never checked. A support whose Y axis lies in the plane but whose Z axis
        /// crosses it still qualifies through the second test.
        /// </summary>
        public bool AnyStiffnessInNormalForceDirection(ILineSupport support, Point3D planeDirection)
        {
            var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(support.EdgeType);
             
            if (!support.GetYDirection().IsPerpendicular(planeDirection, 6) && !edgeConnection.Stiffnesses.MovingLocalY.IsFree())
            {
                return true;
            }

            if (!support.GetZDirection().IsPerpendicular(planeDirection, 6) && !edgeConnection.Stiffnesses.MovingLocalZ.IsFree())
            {
                return true;
            }

            return false;
        }
    }
}

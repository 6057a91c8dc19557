/*
 * Computes one axis-aligned box around the whole building. It takes the minimum and maximum of
 * each coordinate across all element boxes and all grid line boxes. Grid lines are flat at z = 0,
 * so when any exist they widen the box in x and y and stretch its z range to include 0.
 */
using Common.Geometry;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Services.Building
{
    public class BuildingServiceService : IBuildingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BuildingServiceService(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public BoundingBox3D GetBoundingBox()
        {
            var elementBoundingBoxes = elementJoinedMarkService.GetAllElements().Select(x => x.GetBoundingBox3D()).ToList();
            var gridBoundingBoxes = unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName().Select(x => new BoundingBox3D(new Point3D(x.StartPoint.X, x.StartPoint.Y, 0), new Point3D(x.EndPoint.X, x.EndPoint.Y, 0)));
            elementBoundingBoxes.AddRange(gridBoundingBoxes);

            // Min and Max throw InvalidOperationException when there are neither elements nor grid
            // lines.
            var xMin = elementBoundingBoxes.Select(x => x.MinimumPoint.X).Min();
            var yMin = elementBoundingBoxes.Select(x => x.MinimumPoint.Y).Min();
            var zMin = elementBoundingBoxes.Select(x => x.MinimumPoint.Z).Min();
            var xMax = elementBoundingBoxes.Select(x => x.MaximumPoint.X).Max();
            var yMax = elementBoundingBoxes.Select(x => x.MaximumPoint.Y).Max();
            var zMax = elementBoundingBoxes.Select(x => x.MaximumPoint.Z).Max();

            var minimumPoint = new Point3D(xMin, yMin, zMin);
            var maximumPoint = new Point3D(xMax, yMax, zMax);

            return new BoundingBox3D(minimumPoint, maximumPoint);
        }
    }
}

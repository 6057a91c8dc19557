/*
 * Writes each storey into the shared StruXML document as a storey area sized from the building's
 * bounding box. The bounding box is fetched once, so every storey gets the same plan size and
 * origin and differs only in guid, name and height.
 */
namespace PrefabPrint.StruXML.StructureGrid.Storeys {
    using System;
    using System.Collections.Generic;
    using Common.Geometry;
    using Domain.Models.Dimension.Storey;
    using Domain.Services.Building;
    using Fluent.StruXML;

    public class StoreyStruXMLBuilder {
        private readonly IFluentStruXML fluentStruXML;
        private readonly IBuildingService buildingService;

        public StoreyStruXMLBuilder(IFluentStruXML fluentStruXML, IBuildingService buildingService) {
            this.fluentStruXML = fluentStruXML;
            this.buildingService = buildingService;
        }

        public void AddStoreys(IEnumerable<IStorey> storeys) {
            var boundingBox = this.buildingService.GetBoundingBox();
            foreach (var storey in storeys) {
                // Math.Max keeps each plan dimension at least 1, so a building 0 wide in Y still
                // gets a Y dimension of 1. The origin uses the bounding box's minimum X and Y with
                // the storey plane's Z, and the direction is fixed along global X.
                this.fluentStruXML.AddStorey().SetGuid(storey.Guid).SetName(storey.Name)
                    .SetXDimension(Math.Max(boundingBox.Size.X, 1))
                    .SetYDimension(Math.Max(boundingBox.Size.Y, 1))
                    .SetOrigo(boundingBox.MinimumPoint.X, boundingBox.MinimumPoint.Y,
                        storey.GetStoreyPlane().Point.Z)
                    .SetDirection(1, 0).Build();
            }
        }
    }
}

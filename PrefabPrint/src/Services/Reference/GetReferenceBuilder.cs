/*
 * Builds reference strings for the plane and the storey of the current building location. Plane()
 * adds the prefix "P" to PlaneReference. Storey() does the same for storeys, adding the plane part
 * in front of the storey GUID. PlaneReference uses the GUID of the first grid line found on the
 * plane. If no grid line lies on the plane, it describes the plane by where it crosses a
 * coordinate axis and by its normal.
 */
using System;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Axis;
using Domain.Services.Selector.Reference;
using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Reference
{
    public class GetReferenceBuilder : IGetReferenceBuilder
    {
        private readonly BuildingSelector buildingSelector;

        public GetReferenceBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public string Plane()
        {
            return "P" + PlaneReference();
        }

        public string Storey()
        {
            return Storey(buildingSelector.LocationObject.StoreyGuid);
        }

        public string Storey(Guid storeyGuid)
        {
            // With no plane and an empty storey GUID, a new random GUID is returned, so two calls
            // give different strings.
            if (buildingSelector.LocationObject.Plane == null && storeyGuid == Guid.Empty)
            {
                return Guid.NewGuid().ToString();
            }
            if (buildingSelector.LocationObject.Plane == null)
            {
                return storeyGuid.ToString();    
            }

            // With a plane, the result is the plane reference followed directly by the storey
            // GUID, with no separator and no "P" prefix.
            return $"{PlaneReference()}{storeyGuid}";
        }

        private string PlaneReference()
        {
            Plane plane = buildingSelector.LocationObject.Plane;
            // The grid-line check uses buildingSelector.Get.Plane() with tolerance argument 6. The
            // axis tests below use LocationObject.Plane instead.
            foreach (IGridLine gridLine in buildingSelector.UnitOfWork.GridLineRepository.GetAll())
            {
                if (buildingSelector.Get.Plane().IsOnPlane(gridLine.GetLine(), 6))
                {
                    Guid guid = gridLine.Guid;
                    return guid.ToString();
                }
            }
            // The axes are tried in the order X, Y, Z, and the first one the plane crosses sets
            // the letter and the coordinate. For example, the plane x = 2 with normal (1,0,0)
            // gives "X2V1,0,0".
            Line3D xLine = Line3D.NewLine().StartPoint(0, 0, 0).Direction(1, 0, 0);
            Point3D xAxisIntersectionPoint = plane.GetIntersectionPoint(xLine, 6);
            if (xAxisIntersectionPoint == null)
            {
                Line3D yLine = Line3D.NewLine().StartPoint(0, 0, 0).EndPoint(0, 1, 0);
                Point3D yAxisIntersectionPoint = plane.GetIntersectionPoint(yLine, 6);
                if (yAxisIntersectionPoint == null)
                {
                    Line3D zLine = Line3D.NewLine().StartPoint(0, 0, 0).EndPoint(0, 0, 1);
                    Point3D zAxisIntersectionPoint = plane.GetIntersectionPoint(zLine, 6);
                    // The normal components are rounded to 5 decimals. The axis coordinate is
                    // written as computed.
                    return $"Z{zAxisIntersectionPoint.Z}V{plane.NormalVector3D.X.Round(5)},{plane.NormalVector3D.Y.Round(5)},{plane.NormalVector3D.Z.Round(5)}";
                }
                return $"Y{yAxisIntersectionPoint.Y}V{plane.NormalVector3D.X.Round(5)},{plane.NormalVector3D.Y.Round(5)},{plane.NormalVector3D.Z.Round(5)}";
            }

            return $"X{xAxisIntersectionPoint.X}V{plane.NormalVector3D.X.Round(5)},{plane.NormalVector3D.Y.Round(5)},{plane.NormalVector3D.Z.Round(5)}";
        }
    }


}

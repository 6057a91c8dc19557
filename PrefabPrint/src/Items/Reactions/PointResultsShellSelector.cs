/*
 * Turns bar-shell results into PointResultsShell objects, splitting each force and moment vector
 * into a length and a unit direction at one point. The joined bars and the shell element are
 * looked up through the element mark service by their Guids.
 */
using Common.Geometry;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;

namespace PrefabPrint.Items.Reactions
{
    public class PointResultsShellSelector
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IUnitOfWork unitOfWork;

        public PointResultsShellSelector(IElementJoinedMarkService elementJoinedMarkService, IUnitOfWork unitOfWork)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<PointResultsShell> Convert(IEnumerable<IBarShellResult> barShellResults)
        {
            // ToList runs every conversion and service lookup now rather than when the result is
            // enumerated.
            return barShellResults.Select(Convert).ToList();
        }

        public PointResultsShell Convert(IBarShellResult barShellResult)
        {
            Point3D point = GetPoint(barShellResult);
            var forceVector = barShellResult.Force.GetVector3D();
            var momentVector = barShellResult.Moment.GetVector3D();
            // Value holds the length and Direction the unit vector, e.g. (3,4,0) gives Value 5 and
            // Direction (0.6,0.8,0).
            var force = new PointLoad
            {
                LoadType = LoadType.Force,
                Placement = point,
                Value = forceVector.GetLength(),
                Direction = forceVector.ConvertToUnitVector()
            };
            
            var moment = new PointLoad
            {
                LoadType = LoadType.Moment,
                Placement = point,
                Value = momentVector.GetLength(),
                Direction = momentVector.ConvertToUnitVector()
            };
            var barLocationMarks = elementJoinedMarkService.SelectBarElements(barShellResult.BarGuids);
            return new PointResultsShell()
            {
                Bars = barLocationMarks.ToList(),
                Force = force,
                Moment = moment,
                LoadCombinationGuid = barShellResult.LoadCombinationGuid,
                Shell = elementJoinedMarkService.GetFEMElement(barShellResult.ShellGuid)
            };
        }

        /// <summary>
        /// Uses the result's own point when it has one; otherwise takes the first point of the
        /// referenced point connection, and First throws if that connection has no points.
        /// </summary>
        private Point3D GetPoint(IBarShellResult barShellResult)
        {
            if (barShellResult.Point != null)
            {
                return barShellResult.Point;
            }
            return unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid).Points.First();
        }
    }
}

/*
 * Combines 3D line loads that overlap on the same element, line and direction into one load per
 * stretch of line. Loads with a zero 3D direction are dropped first. The rest are grouped by
 * assigned element, then split into Force and Moment so the two are never summed together. Each
 * group is narrowed step by step: by parallel direction, then by common line, then by segment
 * between the loads' distinct points. On each segment, every load that fully covers it is added,
 * and loads pointing the opposite way are subtracted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Settings;

namespace PrefabPrint.Services.Loads.Join
{
    public class JoinLineLoads
    {
        /// <summary>
        /// Decimal places used when finding the distinct points that split a line into segments.
        /// </summary>
        private const int DecimalTolerance = 3;
        /// <summary>
        /// Decimal places for the parallel test, used both when picking representative directions
        /// and when grouping loads under them.
        /// </summary>
        private const int DirectionDecimalTolerance = 4;

        public IEnumerable<ILineLoad3D> Join(IEnumerable<ILineLoad3D> loads)
        {
            var joinedLoads = new List<ILineLoad3D>();

            // Zero-direction loads are filtered out here, so they never reach any output.
            var lineLoad3Ds = loads
                .Where(x => !x.Get3DDirection().IsZero()).ToList();

            foreach (var id in lineLoad3Ds.Select(x => x.AssignedToElementGuid).Distinct())
            {
                var loadsByElement = lineLoad3Ds
                    .Where(x => x.AssignedToElementGuid == id)
                    .ToList();

                // Only Force and Moment groups are passed on, so a load with any other LoadType is
                // not returned.
                joinedLoads.AddRange(JoinLineLoadsSameDirection(loadsByElement.Where(x => LoadType.Force == x.LoadType).ToList()));
                joinedLoads.AddRange(JoinLineLoadsSameDirection(loadsByElement.Where(x => LoadType.Moment == x.LoadType).ToList()));
            }

            return joinedLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinLineLoadsSameDirection(IList<ILineLoad3D> loads)
        {
            // A group of fewer than two loads is returned as it is, skipping segmentation and the
            // 0.01 magnitude filter in JoinSpecificLoads.
            if (loads.Count < 2)
            {
                return loads;
            }

            var newLoads = new List<ILineLoad3D>();

            var uniqueDirections = GetUniqueDirections(loads);
            foreach (var direction in uniqueDirections)
            {
                // Each load is assigned to the parallel family of the representative direction it
                // matches.
                var loadsInDir = loads
                    .Where(x => x.Direction.IsParallel(direction, DirectionDecimalTolerance))
                    .ToList();

                loads.RemoveEquatables(loadsInDir);

                newLoads.AddRange(JoinLineLoadsSameLine(loadsInDir));
            }

            return newLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinLineLoadsSameLine(IList<ILineLoad3D> loads)
        {
            if (loads.Count < 2)
            {
                return loads;
            }

            var newLoads = new List<ILineLoad3D>();

            // Lines are grouped at 2 decimals, a coarser tolerance than the point splitting in
            // JoinSpecificLoads.
            var lines = loads.GetUniqueLines(2);

            foreach (var line in lines)
            {
                var loadsOnLineList = loads
                    .GetOnLine(line, 2)
                    .ToList();

                loads.RemoveEquatables(loadsOnLineList);

                var loadsOnLine = loadsOnLineList;
                newLoads.AddRange(JoinSpecificLoads(line, loadsOnLine));
            }

            return newLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinSpecificLoads(Line3D line, IReadOnlyCollection<ILineLoad3D> loads)
        {
            // One summed load is built for each segment. Null results are then dropped, and so is
            // any load whose start and end values both have magnitude of 0.01 or less.
            return loads
                .GetLineSegmentsBetweenUniquePoints(line, DecimalTolerance)
                .Select(lineSegment3D => JoinLoadsOnLineSegment(lineSegment3D, loads))
                .Where(lineLoad3D => null != lineLoad3D)
                .Where(newLineLoad => Math.Abs(newLineLoad.StartValue) > Math.Pow(10, -2) || Math.Abs(newLineLoad.EndValue) > Math.Pow(10, -2))
                .ToList();
        }

        private static ILineLoad3D JoinLoadsOnLineSegment(LineSegment3D lineSegment3D, IReadOnlyCollection<ILineLoad3D> loads)
        {
            if (null == loads || loads.Count < 1)
            {
                return null;
            }

            var line = lineSegment3D.Get3DLine();

            // Element guid and load type come from the first load; grouping in Join gives every
            // load here the same values.
            var newLoad = new LineLoad3D
            {
                Start = lineSegment3D.Point1,
                End = lineSegment3D.Point2,
                AssignedToElementGuid = loads.First().AssignedToElementGuid,
                LoadType = loads.First().LoadType
            };

            var directionHandled = false;
            // SelectPart is applied to a deep copy, so each original load stays whole for the
            // other segments.
            foreach (var loadOnLine in loads.Select(x => x.DeepCopy().SelectPart(lineSegment3D)))
            {
                var startOfLoad = line.NearestPointOnLine(loadOnLine.Start);
                var endOfLoad = line.NearestPointOnLine(loadOnLine.End);

                // Partial covers are skipped: the projected part must be at least 99% of the
                // segment, e.g. 1.98 for a segment of length 2.
                if (startOfLoad.LengthToPoint(endOfLoad) < newLoad.GetLength() * 0.99)
                {
                    continue;
                }

                // The projected span must also meet the segment at two parallel intersections,
                // compared at 6 decimals.
                if (lineSegment3D.GetParallelIntersections(LineSegment3D.NewLineSegment().Point1(startOfLoad).Point2(endOfLoad), 6).Count < 2)
                {
                    continue;
                }

                // The first accepted load fixes the result's direction.
                if (!directionHandled)
                {
                    newLoad.Direction = loadOnLine.Direction.DeepCopy();
                }

                var direction = 1;
                // A later load pointing the opposite way (negative dot product) is subtracted: 5
                // along +z plus 3 along -z gives 2 along +z.
                if (newLoad.Direction.DotProduct(loadOnLine.Direction) < 0)
                {
                    direction *= -1;
                }

                directionHandled = true;
                // Each load's value is read at the point closest to the segment's start, and
                // likewise for its end.
                newLoad.StartValue += loadOnLine.GetLoadClosestToPoint(newLoad.Start) * direction;
                newLoad.EndValue += loadOnLine.GetLoadClosestToPoint(newLoad.End) * direction;
            }

            // The load is returned even when no load qualified; in that case Direction was never
            // set from an input.
            return newLoad;
        }

        /// <summary>
        /// Keeps the first direction of each parallel family, in input order.
        /// </summary>
        private static IEnumerable<Point3D> GetUniqueDirections(IEnumerable<ILineLoad3D> loads)
        {
            var directions = new List<Point3D>();

            foreach (var load in loads)
            {
                if (directions.Any(x => x.IsParallel(load.Direction, DirectionDecimalTolerance)))
                {
                    continue;
                }

                directions.Add(load.Direction);
            }

            return directions;
        }
    }
}

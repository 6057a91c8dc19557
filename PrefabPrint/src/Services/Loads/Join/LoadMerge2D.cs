/*
 * Merges 2D line loads that lie on a common line into summed loads over consecutive segments. For
 * each unique line it takes the loads on that line and collects their endpoints. The endpoints are
 * rounded to 10 decimals, deduplicated, sorted by X then Y, and paired into adjacent segments.
 * Each segment gets the sum of the start and end values of every load that meets it at exactly two
 * points. The two public methods differ only in the result type, parallel or normal. Segments
 * whose absolute resultant is 0.1 or less are dropped. Unlike the 3D joiner, no direction sign is
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using Domain.Rotation2D.Loads.Line;
using Domain.Settings;

namespace PrefabPrint.Services.Loads.Join
{
    public class LoadMerge2D
    {
        public IEnumerable<LoadParallelToLine2D> MergeLoadsParallelToLine(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            var loadsRepaired = new List<LoadParallelToLine2D>();
            // The input is materialized once because it is enumerated again for every line.
            var t = loads.ToList();

            foreach (var line in t.GetUniqueLines())
            {
                var onLine = t
                    .GetOnLine(line)
                    .ToList();

                var segments = GetLineSegments(onLine);
                foreach (var segment in segments)
                {
                    var newLoad = JoinParallelToLineLoadsOnLineSegment(segment, onLine);

                    // Null only arises when onLine is empty; a resultant of 0.1 or less is treated
                    // as no load.
                    if (null != newLoad && 0.1 < newLoad.LoadSegment.GetResultantAbsolute())
                    {
                        loadsRepaired.Add(newLoad);
                    }
                }
            }
            return loadsRepaired;
        }

        public IEnumerable<NormalLineLoad2D> MergeLineLoads(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            var loadsRepaired = new List<NormalLineLoad2D>();
            var t = loads.ToList();

            foreach (var line in t.GetUniqueLines())
            {
                var onLine = t
                    .GetOnLine(line)
                    .ToList();

                var segments = GetLineSegments(onLine);
                foreach (var segment in segments)
                {
                    var newLoad = JoinNormalLoadsOnLineSegment(segment, onLine);

                    if (null != newLoad && 0.1 < newLoad.LoadSegment.GetResultantAbsolute())
                    {
                        loadsRepaired.Add(newLoad);
                    }
                }
            }
            return loadsRepaired;
        }

        private static LoadParallelToLine2D JoinParallelToLineLoadsOnLineSegment(LineSegment2D lineSegment2D, IReadOnlyCollection<ILineSegment2DLoad2D> loads)
        {
            if (null == loads || loads.Count < 1)
            {
                return null;
            }

            var resultantLoadStart = 0.0;
            var resultantLoadEnd = 0.0;

            foreach (var load in loads)
            {
                var intersections = load.GetParallelIntersections(lineSegment2D);
                // Only loads meeting the segment at exactly two points contribute; values are read
                // there at 6 decimals.
                if (2 == intersections.Count)
                {
                    resultantLoadStart += load.LoadSegment.GetLoadAtPoint(intersections[0], 6);
                    resultantLoadEnd += load.LoadSegment.GetLoadAtPoint(intersections[1], 6);
                }
            }

            // The decimal settings come from IoC, and the merged load carries Guid.Empty rather
            // than any input load's id.
            return new LoadParallelToLine2D(IoC.Get<IDecimalSettings>(), lineSegment2D.Point1, lineSegment2D.Point2, resultantLoadStart, resultantLoadEnd, Guid.Empty);
        }

        /// <summary>
        /// Same summation as the parallel case, but it builds a NormalLineLoad2D.
        /// </summary>
        private static NormalLineLoad2D JoinNormalLoadsOnLineSegment(LineSegment2D lineSegment2D, IReadOnlyCollection<ILineSegment2DLoad2D> loads)
        {
            if (null == loads || loads.Count < 1)
            {
                return null;
            }

            var resultantLoadStart = 0.0;
            var resultantLoadEnd = 0.0;

            foreach (var load in loads)
            {
                var intersections = load.GetParallelIntersections(lineSegment2D);
                if (2 == intersections.Count)
                {
                    resultantLoadStart += load.LoadSegment.GetLoadAtPoint(intersections[0], 6);
                    resultantLoadEnd += load.LoadSegment.GetLoadAtPoint(intersections[1], 6);
                }
            }

            return new NormalLineLoad2D(IoC.Get<IDecimalSettings>(), lineSegment2D.Point1, lineSegment2D.Point2, resultantLoadStart, resultantLoadEnd, Guid.Empty);
        }

        private static IEnumerable<LineSegment2D> GetLineSegments(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            // Points are rounded on deep copies so the loads' own endpoints stay unchanged; the
            // comparer removes duplicate points.
            var setPoints = new HashSet<Point2D>(new Point2DComparer());
            foreach (var interfaceLoadSegmentLoad in loads)
            {
                setPoints.Add(interfaceLoadSegmentLoad.Location.GetStartPoint().DeepCopy().Round(10));
                setPoints.Add(interfaceLoadSegmentLoad.Location.GetEndPoint().DeepCopy().Round(10));
            }

            // With endpoints 0, 4, 2 and 6 on the X axis, sorting gives segments [0,2], [2,4] and
            // [4,6]. On a vertical line X ties, so Y sets the order.
            var points = setPoints
                .OrderBy(x => x.X)
                .ThenBy(x => x.Y)
                .ToList();

            var lineSegments = new List<LineSegment2D>();
            // Fewer than two distinct points produce no segments.
            for (var i = 0; i < points.Count - 1; i++)
            {
                lineSegments.Add(LineSegment2D.NewLineSegment()
                    .Point1(points[i])
                    .Point2(points[i + 1]));
            }

            return lineSegments;
        }
    }
}

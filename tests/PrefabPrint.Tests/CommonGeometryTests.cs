/*
 * Checks the geometry rules through small cases whose answers can be worked by hand: 2D line,
 * segment and ray intersections, 3D line and plane intersections, point-on checks, quaternion
 * rotation with local and global placement, comparisons within tolerance, plane de-duplication,
 * joining segments and cutting them. Shapes are built with fluent builders, and each 2D query is
 * finished with ToleranceDefault() or Tolerance(n), optionally after a parallel mode; that last
 * call gives the result. The facts share no state, and the two AssertPoint helpers compare every
 * point result to within 1e-9.
 */
using System;
using System.Linq;
using Common.Geometry;
using Common.Math;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The geometry rules the jobs rest on (Common.Geometry): intersections, on-line and on-plane
    /// checks, rotations and comparisons within tolerance.
    /// </summary>
    public class CommonGeometryTests
    {
        private static void AssertPoint(double x, double y, Point2D point)
        {
            // Checking for null first turns a missing result into a clear test failure instead of
            // a NullReferenceException from the Equals call below.
            Assert.NotNull(point);
            Assert.True(point.Equals(new Point2D(x, y), 1e-9), $"expected ({x}, {y}), got {point}");
        }

        private static void AssertPoint(double x, double y, double z, Point3D point)
        {
            Assert.NotNull(point);
            // The 1e-9 literal is a double, so this calls the absolute-tolerance overload of
            // Point3D.Equals, which requires |Z - z| <= 1e-9 on top of the 2D check, and not the
            // overload that takes a number of decimals.
            Assert.True(point.Equals(new Point3D(x, y, z), 1e-9), $"expected ({x}, {y}, {z}), got {point}");
        }

        [Fact]
        public void LinesSegmentsAndRaysIntersectIn2D()
        {
            var diagonal = Line2D.NewLine().StartPoint(0, 0).EndPoint(1, 1);
            var horizontal = Line2D.NewLine().StartPoint(0, 2).Direction(1, 0);
            // The diagonal is unbounded: its end point (1, 1) only sets the direction, and it
            // still meets y = 2 at (2, 2).
            AssertPoint(2, 2, diagonal.GetIntersection(horizontal).ToleranceDefault());
            // Both lines are horizontal (direction (1, 0) and (-3, 0)), so they are parallel and
            // no point is returned.
            Assert.Null(horizontal.GetIntersection(Line2D.NewLine().StartPoint(0, 5).Direction(-3, 0)).ToleranceDefault());

            // Segments meet only inside both; the line of the first reaches the second beyond its end.
            var segment = LineSegment2D.NewLineSegment().Point1(0, 0).Point2(4, 4);
            AssertPoint(2, 2, segment.GetIntersection(LineSegment2D.NewLineSegment().Point1(0, 4).Point2(4, 0)).ToleranceDefault());
            Assert.Null(segment.GetIntersection(LineSegment2D.NewLineSegment().Point1(5, 6).Point2(6, 5)).ToleranceDefault());
            // The unbounded diagonal y = x crosses the segment x = 3, which runs from y = 0 to y =
            // 5, at (3, 3).
            AssertPoint(3, 3, diagonal.GetIntersection(LineSegment2D.NewLineSegment().Point1(3, 0).Point2(3, 5)).ToleranceDefault());
            // This time the segment stops at y = 2, below the crossing at (3, 3).
            Assert.Null(diagonal.GetIntersection(LineSegment2D.NewLineSegment().Point1(3, 0).Point2(3, 2)).ToleranceDefault());

            // Collinear segments share the stretch between the middle two end points.
            var overlap = segment.GetIntersection(LineSegment2D.NewLineSegment().Point1(2, 2).Point2(6, 6)).OnlyParallelIntersections().ToleranceDefault();
            Assert.Equal(2, overlap.Count);
            AssertPoint(2, 2, overlap[0]);
            AssertPoint(4, 4, overlap[1]);
            // The segments touch only at the shared end point (4, 4), and that still counts as
            // meeting.
            Assert.True(segment.IsIntersecting(LineSegment2D.NewLineSegment().Point1(4, 4).Point2(6, 6)).OnlyParallelIntersections().ToleranceDefault());
            // A gap from (4, 4) to (5, 5) remains between the segments.
            Assert.False(segment.IsIntersecting(LineSegment2D.NewLineSegment().Point1(5, 5).Point2(6, 6)).OnlyParallelIntersections().ToleranceDefault());

            // A ray meets what lies ahead of its start, not what lies behind it.
            var ray = LineRay.NewLineRay().Point(0, 0).Direction(1, 0);
            AssertPoint(3, 0, ray.GetIntersection(LineSegment2D.NewLineSegment().Point1(3, -1).Point2(3, 1)).ToleranceDefault());
            Assert.Null(ray.GetIntersection(LineSegment2D.NewLineSegment().Point1(-3, -1).Point2(-3, 1)).ToleranceDefault());
        }

        [Fact]
        public void LinesAndPlanesIntersectIn3D()
        {
            var xAxis = Line3D.NewLine().StartPoint(5, 0, 0).Direction(1, 0, 0);
            // The meeting point lies behind the first line's own point (at -5 along it).
            AssertPoint(0, 0, 0, xAxis.GetIntersection(Line3D.NewLine().StartPoint(0, -1, 0).Direction(0, 1, 0)));
            // The direction (0, -2, 0) comes from (7, 3, 0) toward (7, 1, 0), and the line meets
            // the x axis at (7, 0, 0), beyond the given end point.
            AssertPoint(7, 0, 0, xAxis.GetIntersection(Line3D.NewLine().StartPoint(7, 3, 0).EndPoint(7, 1, 0)));
            // A line in the plane z = 1 never meets the x axis, and a line with direction (2, 0,
            // 0) offset to y = 1 runs parallel to it.
            Assert.Null(xAxis.GetIntersection(Line3D.NewLine().StartPoint(0, -1, 1).Direction(0, 1, 0)));
            Assert.Null(xAxis.GetIntersection(Line3D.NewLine().StartPoint(0, 1, 0).Direction(2, 0, 0)));

            // The normal (0, 0, 2) is not of unit length, and the plane is still z = 3.
            var floor = Plane.NewPlane().PointOnPlane(0, 0, 3).NormalVector(0, 0, 2);
            AssertPoint(1, 2, 3, floor.GetIntersectionPoint(Line3D.NewLine().StartPoint(1, 2, 0).Direction(0, 0, 1), 6));
            Assert.Null(floor.GetIntersectionPoint(Line3D.NewLine().StartPoint(0, 0, 0).Direction(1, 1, 0), 6));
            // The segment reaches z = 3 halfway along, at half of (2, 2, 6), which is (1, 1, 3).
            // The next segment stops at z = 2.
            AssertPoint(1, 1, 3, floor.GetIntersectionPoint(LineSegment3D.NewLineSegment().Point1(0, 0, 0).Point2(2, 2, 6), 6));
            Assert.Null(floor.GetIntersectionPoint(LineSegment3D.NewLineSegment().Point1(0, 0, 0).Point2(1, 1, 2), 6));

            var wall = Plane.NewPlane().PointOnPlane(2, 0, 0).NormalVector(1, 0, 0);
            // The plane x = 2 meets the plane z = 3 along the line through (2, 0, 3) running in
            // the y direction.
            var corner = floor.GetLineIntersectingPlanes(wall);
            Assert.True(corner.IsParallel(new Point3D(0, 1, 0)));
            Assert.True(corner.IsPointOnLine(new Point3D(2, 7, 3)));
            // The normal (0, 0, -1) is parallel to the floor's normal, so the planes are parallel
            // and have no line in common.
            Assert.Null(floor.GetLineIntersectingPlanes(Plane.NewPlane().PointOnPlane(0, 0, 9).NormalVector(0, 0, -1)));
        }

        [Fact]
        public void PointsLieOnLinesSegmentsRaysAndPlanes()
        {
            var line = Line2D.NewLine().StartPoint(0, 0).EndPoint(2, 1);
            Assert.True(line.IsOn(new Point2D(-4, -2)).ToleranceDefault());
            // The line y = x / 2 passes through (4, 2), so this point is off by 0.1, while the
            // next one is off by 0.001, which the looser Tolerance(2) accepts.
            Assert.False(line.IsOn(new Point2D(4, 2.1)).ToleranceDefault());
            Assert.True(line.IsOn(new Point2D(4, 2.001)).Tolerance(2));

            var segment = LineSegment2D.NewLineSegment().Point1(0, 0).Point2(4, 2);
            Assert.True(segment.IsOn(new Point2D(4, 2)).ToleranceDefault());
            // (6, 3) lies on the segment's line but beyond its end (4, 2).
            Assert.False(segment.IsOn(new Point2D(6, 3)).ToleranceDefault());

            var ray = LineRay.NewLineRay().Point(1, 1).Direction(0, 1);
            Assert.True(ray.IsOn(new Point2D(1, 9)).ToleranceDefault());
            Assert.False(ray.IsOn(new Point2D(1, 0)).ToleranceDefault());

            var line3D = Line3D.NewLine().StartPoint(0, 0, 0).EndPoint(1, 1, 1);
            Assert.True(line3D.IsPointOnLine(new Point3D(-2, -2, -2)));
            Assert.False(line3D.IsPointOnLine(new Point3D(1, 1, 1.01)));
            // (1, -1, 0) is perpendicular to the direction (1, 1, 1) because their dot product is
            // 0, so the distance is its own length, √2.
            Assert.Equal(Math.Sqrt(2), line3D.DistanceToPoint(new Point3D(1, -1, 0)), 9);

            var plane = Plane.NewPlane().PointOnPlane(0, 0, 1).NormalVector(0, 0, 1);
            Assert.True(plane.IsPointOnPlane(new Point3D(5, -3, 1)));
            Assert.False(plane.IsPointOnPlane(new Point3D(5, -3, 1.01)));
            // A direction with z = 0 keeps the line in the plane z = 1. Direction (1, 0, 1) leaves
            // it.
            Assert.True(plane.IsOnPlane(Line3D.NewLine().StartPoint(0, 0, 1).Direction(1, 2, 0)));
            Assert.False(plane.IsOnPlane(Line3D.NewLine().StartPoint(0, 0, 1).Direction(1, 0, 1)));
            Assert.True(plane.IsHorizontalPlane());
            Assert.False(plane.IsVerticalPlane());
        }

        [Fact]
        public void RotationsTurnAndPlacePoints()
        {
            // A quarter turn about z: local x becomes global y, local y becomes global -x.
            var quarterTurn = new Matrix3X3(new Point3D(0, 1, 0), new Point3D(-1, 0, 0)).ConvertTransformationMatrixToQuaternion();
            AssertPoint(0, 1, 0, new Point3D(1, 0, 0).Rotate(quarterTurn));
            // The left vector is the first matrix column (0, 1, 0), the up vector is the second,
            // (-1, 0, 0), and forward is left × up = (0, 0, 1).
            AssertPoint(0, 1, 0, quarterTurn.GetLeftVector());
            AssertPoint(-1, 0, 0, quarterTurn.GetUpVector());
            AssertPoint(0, 0, 1, quarterTurn.GetForwardVector());
            // Rotating by a copy of the inverse undoes the turn without changing quarterTurn
            // itself.
            AssertPoint(1, 0, 0, new Point3D(0, 1, 0).Rotate(quarterTurn.DeepCopy().Inverse()));

            // Left and up give the frame; forward is left x up.
            var wallFrame = new Quaternion(new Point3D(0, 2, 0), new Point3D(0, 0, 3));
            // (0, 2, 0) × (0, 0, 3) points along x. The result is (1, 0, 0), so the lengths 2 and
            // 3 do not carry over into forward.
            AssertPoint(1, 0, 0, wallFrame.GetForwardVector());
            Assert.True(Plane.NewPlane().PointOnPlane(0, 0, 0).ForwardVectorAsNormalVector(wallFrame).IsVerticalPlane());

            // A local point is placed in the global system and brought back.
            var placement = new Point3D(10, 0, 5);
            var global = new Point2D(2, 3).TransformLocalToGlobal(wallFrame, placement);
            // Local x maps to left (0, 1, 0) and local y maps to up (0, 0, 1), so (2, 3) becomes
            // (0, 2, 3), and adding (10, 0, 5) gives (10, 2, 8).
            AssertPoint(10, 2, 8, global);
            // Subtracting the placement gives (0, 2, 3), and the inverse rotation turns it back to
            // (2, 3, 0), whose z is then dropped.
            AssertPoint(2, 3, global.TransformGlobalToLocal(wallFrame, placement));

            // A counterclockwise quarter turn maps (x, y) to (-y, x).
            AssertPoint(-3, 2, new Point2D(2, 3).Rotate(Math.PI / 2));
        }

        [Fact]
        public void ValuesCompareWithinTolerance()
        {
            var point = new Point2D(1, 2);
            // Plain Equals is exact, so a difference of 0.0001 fails. It passes at 3 decimals and
            // fails at 5.
            Assert.False(point.Equals(new Point2D(1, 2.0001)));
            Assert.True(point.Equals(new Point2D(1, 2.0001), 3));
            Assert.False(point.Equals(new Point2D(1, 2.0001), 5));
            Assert.True(point.Equals(new Point2D(1.05, 2), 0.1));
            // X and Y match, but |3 - 3.2| = 0.2 exceeds 0.1.
            Assert.False(new Point3D(1, 2, 3).Equals(new Point3D(1, 2, 3.2), 0.1));

            // Segments compare without regard to direction; lines by position and direction.
            Assert.True(LineSegment2D.NewLineSegment().Point1(0, 0).Point2(1, 1).Equals(
                new LineSegment2D(new Point2D(1, 1), new Point2D(0, 0), false)));
            // (3, 3) lies on the first line, and (-2, -2) is its direction reversed, so both
            // describe the same line.
            Assert.True(Line2D.NewLine().StartPoint(0, 0).Direction(1, 1).Equals(Line2D.NewLine().StartPoint(3, 3).Direction(-2, -2)));
            Assert.False(Line2D.NewLine().StartPoint(0, 0).Direction(1, 1).Equals(Line2D.NewLine().StartPoint(3, 3.1).Direction(-2, -2)));

            // Nearly parallel lines meet far away, or not at all once the tolerance calls them parallel.
            var line = Line2D.NewLine().StartPoint(0, 0).Direction(1, 0);
            var nearlyParallel = Line2D.NewLine().StartPoint(0, 1).Direction(1, -0.0001);
            // The second line falls 0.0001 per unit of x from y = 1, so it meets y = 0 at x =
            // 10000. With Tolerance(3) the lines count as parallel instead.
            Assert.NotNull(line.GetIntersection(nearlyParallel).ToleranceDefault());
            Assert.Null(line.GetIntersection(nearlyParallel).Tolerance(3));
            // (1, 0, 0) × (-2, 0.001, 0) = (0, 0, 0.001). Divided by the length product of about
            // 2, that gives about 0.0005, which is below 10^-2 but not below 10^-6.
            Assert.True(new Point3D(1, 0, 0).IsParallel(new Point3D(-2, 0.001, 0), 2));
            Assert.False(new Point3D(1, 0, 0).IsParallel(new Point3D(-2, 0.001, 0), 6));

            var unique = new PlaneManager().GetUniquePlanes(new[]
            {
                Plane.NewPlane().PointOnPlane(0, 0, 1).NormalVector(0, 0, 1),
                Plane.NewPlane().PointOnPlane(5, 5, 1.000001).NormalVector(0, 0, -1),
                Plane.NewPlane().PointOnPlane(0, 0, 2).NormalVector(0, 0, 1)
            });
            // The first two planes count as one even though their normals are opposite and their z
            // differs by 1e-6, while z = 2 stays separate.
            Assert.Equal(2, unique.Count());
        }

        [Fact]
        public void CollinearSegmentsConnectAlongAFallingLine()
        {
            // On a line falling to the right, the start is the end with the smaller X, however
            // high its Y.
            var first = LineSegment2D.NewLineSegment().Point1(0, 4).Point2(2, 2);
            var second = LineSegment2D.NewLineSegment().Point1(2, 2).Point2(4, 0);
            var fromFirst = first.ConnectLineSegments(new[] { first, second }, 6);
            AssertPoint(0, 4, fromFirst.Point1);
            AssertPoint(4, 0, fromFirst.Point2);

            // first is built again before the second call, so both calls start from the same
            // segment values.
            first = LineSegment2D.NewLineSegment().Point1(0, 4).Point2(2, 2);
            var fromSecond = second.ConnectLineSegments(new[] { first, second }, 6);
            AssertPoint(0, 4, fromSecond.Point1);
            AssertPoint(4, 0, fromSecond.Point2);
        }

        [Fact]
        public void CuttersShortenASegmentFromBothEndsAndKeepTheOtherPiece()
        {
            // The first cut splits the segment in two; the next two trim the left piece from each
            // end, and the right piece stays.
            var pieces = LineSegment2D.NewLineSegment().Point1(0, 0).Point2(10, 0).RemovePartOfLineSegment(new[]
            {
                LineSegment2D.NewLineSegment().Point1(4, 0).Point2(6, 0),
                LineSegment2D.NewLineSegment().Point1(0, 0).Point2(1, 0),
                LineSegment2D.NewLineSegment().Point1(3, 0).Point2(4, 0)
            }, 6).ToList();
            // Cutting out 4..6 leaves 0..4 and 6..10. Cutting 0..1 and then 3..4 trims the left
            // piece to 1..3, and the result lists it before 6..10.
            Assert.Equal(2, pieces.Count);
            AssertPoint(1, 0, pieces[0].Point1);
            AssertPoint(3, 0, pieces[0].Point2);
            AssertPoint(6, 0, pieces[1].Point1);
            AssertPoint(10, 0, pieces[1].Point2);
        }

        [Fact]
        public void RaysMeetASegmentOnlyWithinItsEnds()
        {
            // The segment's line crosses the ray at (3, 0), below the segment's lower end.
            var ray = LineRay.NewLineRay().Point(0, 0).Direction(1, 0);
            // The segment's line meets the ray at (3, 0), between the segment's ends at y = -1 and
            // y = 1.
            Assert.True(ray.IsIntersecting(LineSegment2D.NewLineSegment().Point1(3, -1).Point2(3, 1)).ToleranceDefault());
            Assert.False(ray.IsIntersecting(LineSegment2D.NewLineSegment().Point1(3, 1).Point2(3, 2)).ToleranceDefault());

            // In the parallel modes only a segment lying on the ray counts; one beside it does not.
            var onRay = LineSegment2D.NewLineSegment().Point1(3, 0).Point2(5, 0);
            var besideRay = LineSegment2D.NewLineSegment().Point1(3, 1).Point2(5, 1);
            Assert.True(ray.IsIntersecting(onRay).OnlyParallelIntersections().ToleranceDefault());
            Assert.False(ray.IsIntersecting(besideRay).OnlyParallelIntersections().ToleranceDefault());
            // IncludeParallelIntersections gives the same answers as OnlyParallelIntersections for
            // these two collinear and offset cases.
            Assert.True(ray.IsIntersecting(onRay).IncludeParallelIntersections().ToleranceDefault());
            Assert.False(ray.IsIntersecting(besideRay).IncludeParallelIntersections().ToleranceDefault());
        }
    }
}

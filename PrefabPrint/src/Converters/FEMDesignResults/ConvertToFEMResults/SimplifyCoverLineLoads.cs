/*
 * Merges line loads on the same element into single linear loads when they touch, run along one
 * line and continue one slope, keeping each group's total force and its moment.
 * MergeCoverLineLoads moves every load into its element's local coordinates, points it toward
 * larger X (then Y), sorts the loads and passes each element's set to SimplifyLineLoads. That
 * method walks the sorted loads and adds force and moment to the shared fields while
 * ForceSameLineLoad accepts the next load. It then calls ConvertLoad to fit start and end values
 * and returns copies moved back to global coordinates. ConvertLoad reads those fields, so it only
 * fits the group whose sums were just built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToFEMResults
{
    public class SimplifyCoverLineLoads
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Fields rather than locals because ConvertLoad reads them, so the state carries between
        /// calls on one instance.
        /// </summary>
        private double forceSum;
        private double momentSum;
        /// <summary>
        /// Start of the current group's first load, the point all moments in the group are taken
        /// about.
        /// </summary>
        private Point3D start;

        public SimplifyCoverLineLoads(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ILineLoad3D> MergeCoverLineLoads(
            IReadOnlyCollection<ILineLoad3D> lineLoads)
        {
            var outputCoverLines = new List<ILineLoad3D>();
            // Loads whose element is not found in the repository are left out of the result.
            foreach (var elementGuid in lineLoads.Select(x => x.AssignedToElementGuid).Distinct())
            {
                var element = unitOfWork.ElementRepository.Get(elementGuid);
                if (element != null)
                {
                    foreach (var lineLoad in lineLoads.Where(x => x.AssignedToElementGuid == elementGuid))
                    {
                        // Writes local coordinates into the caller's load objects, and only the
                        // returned copies are turned back to global.
                        lineLoad.Start =
                            new Point3D(
                                lineLoad.Start.TransformGlobalToLocal(element.Quaternion, element.Placement));
                        lineLoad.End =
                            new Point3D(lineLoad.End.TransformGlobalToLocal(element.Quaternion, element.Placement));
                        // Flips loads that run toward smaller X, or toward smaller Y when X
                        // differs by under 1e-6, so sorting by start lines up ends with starts.
                        // The values are swapped along with the points so the load shape stays in
                        // place.
                        if (lineLoad.End.X < lineLoad.Start.X ||
                            (Math.Abs(lineLoad.End.X - lineLoad.Start.X) < Math.Pow(10, -6) &&
                             lineLoad.End.Y < lineLoad.Start.Y))
                        {
                            var start = lineLoad.Start.DeepCopy();
                            lineLoad.Start = lineLoad.End.DeepCopy();
                            lineLoad.End = start;
                            var value = lineLoad.StartValue;
                            lineLoad.StartValue = lineLoad.EndValue;
                            lineLoad.EndValue = value;
                        }
                    }

                    var orderedLineLoadsByX = lineLoads.Where(x => x.AssignedToElementGuid == elementGuid)
                        .OrderBy(x => x.Start.X).ThenBy(x => x.Start.Y).ToList();
                    outputCoverLines.AddRange(SimplifyLineLoads(orderedLineLoadsByX));
                }
            }

            return outputCoverLines;
        }

        private IEnumerable<ILineLoad3D> SimplifyLineLoads(IEnumerable<ILineLoad3D> loadCaseAssignedToElementLineLoads)
        {
            var outputCoverLines = new List<ILineLoad3D>();
            ILineLoad3D currentSimplifyLineLoad = null;

            foreach (var next in loadCaseAssignedToElementLineLoads)
            {
                Point3D location;
                if (currentSimplifyLineLoad == null)
                {
                    currentSimplifyLineLoad = next;
                    forceSum = currentSimplifyLineLoad.GetResultant();
                    location = currentSimplifyLineLoad.GetResultantLocation();
                    start = currentSimplifyLineLoad.Start;
                    // Moment is taken about the load's start, as ConvertLoad expects.
                    momentSum = forceSum * new Point3D(start, location).GetLength();
                }
                else if (!ForceSameLineLoad(currentSimplifyLineLoad, next))
                {
                    // The next load does not continue the group, so the finished group gets its
                    // fitted values and is copied out, and a new group starts at next.
                    ConvertLoad(currentSimplifyLineLoad);
                    outputCoverLines.Add(currentSimplifyLineLoad.DeepCopy());
                    currentSimplifyLineLoad = next;
                    forceSum = currentSimplifyLineLoad.GetResultant();
                    location = currentSimplifyLineLoad.GetResultantLocation();
                    start = currentSimplifyLineLoad.Start;
                    momentSum = forceSum * new Point3D(start, location).GetLength();
                }
                else
                {
                    // next extends the group: its force is added with its lever arm measured from
                    // the group's start, and the group's end moves to next's end. The group is the
                    // first input load itself, so this changes that object.
                    location = next.GetResultantLocation();
                    var force = next.GetResultant();
                    forceSum += force;
                    momentSum += force * new Point3D(start, location).GetLength();
                    currentSimplifyLineLoad.End = next.End;
                    currentSimplifyLineLoad.EndValue = next.EndValue;
                }
            }

            // Emits the last open group; an empty input leaves it null and returns an empty list.
            if (currentSimplifyLineLoad != null)
            {
                ConvertLoad(currentSimplifyLineLoad);
                outputCoverLines.Add(currentSimplifyLineLoad.DeepCopy());
            }

            foreach (var lineLoad3D in outputCoverLines)
            {
                var element = unitOfWork.ElementRepository.Get(lineLoad3D.AssignedToElementGuid);

                lineLoad3D.Start = lineLoad3D.Start.TransformLocalToGlobal(element.Quaternion, element.Placement);
                lineLoad3D.End = lineLoad3D.End.TransformLocalToGlobal(element.Quaternion, element.Placement);
            }

            return outputCoverLines;
        }

        private static bool ForceSameLineLoad(ILineLoad3D first, ILineLoad3D next)
        {
            // The loads must share an endpoint, in either order.
            if (!first.End.Equals(next.Start) && !first.Start.Equals(next.End))
            {
                return false;
            }

            if (!first.Direction.Equals(next.Direction))
            {
                return false;
            }

            var line = first.Get3DLine();

            // Both ends of next must lie on first's line, with 4 passed to IsPointOnLine as given.
            if (!line.IsPointOnLine(next.Start, 4) || !line.IsPointOnLine(next.End, 4))
            {
                return false;
            }

            // Distances are measured from the first load's start.
            var start = first.Start;

            // Treats the first load's value as a straight line over distance. For example, 2 at
            // distance 0 and 6 at distance 4 gives 8 at distance 6.
            var firstStartPoint = new Point2D(new Point3D(start, first.Start).GetLength(), first.StartValue);
            var firstEndPoint = new Point2D(new Point3D(start, first.End).GetLength(), first.EndValue);
            var firstLine2D = Line2D.NewLine().StartPoint(firstStartPoint).EndPoint(firstEndPoint);

            // next joins only if both of its values are within 2 of that line at its endpoint
            // distances.
            if (Math.Abs(firstLine2D.GetYAtXLocation(new Point3D(start, next.Start).GetLength()) - next.StartValue) > 2 ||
                Math.Abs(firstLine2D.GetYAtXLocation(new Point3D(start, next.End).GetLength()) - next.EndValue) > 2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fits q(x)=a·x+b over length L so that a·L²/2+b·L equals forceSum and a·L³/3+b·L²/2, the
        /// moment about the start, equals momentSum.
        /// </summary>
        public void ConvertLoad(ILineLoad3D lineLoad3D)
        {
            var length = lineLoad3D.GetLength();

            // Substituting a from the force equation gives momentSum = 2·forceSum·L/3 − b·L²/6.
            // For example, a uniform load of 3 over L=2 gives forceSum 6 and momentSum 6, so
            // b=(6−8)/(−2/3)=3.
            var b = (momentSum - forceSum * length * (2.0 / 3.0)) / (-(1.0 / 6.0) * Math.Pow(length, 2));
            // With those numbers a=2·(6−6)/4=0, so both ends come out at 3.
            var a = 2.0 * (forceSum - b * length) / Math.Pow(length, 2);
            var endValue = a * length + b;

            lineLoad3D.EndValue = endValue;
            lineLoad3D.StartValue = (b);
        }
    }
}

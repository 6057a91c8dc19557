/*
 * Builds the plastic line and point supports for the linear solver from the repositories. Line
 * supports are created one per stored support, then those not lying on any shell are dropped and
 * the rest are split against the shells and sorted. Point supports are created from stored
 * supports plus any extra supports passed in, each with a plastic limit merged from its edge
 * connection; only those at a truss end point are kept. Both lists live in fields that each public
 * call resets and the private helpers edit in place, so a helper only works after its public
 * method has filled the list.
 */
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Interfaces.Geometry.Dimensions3D;

namespace PrefabPrint.PlasticOptimization.Services.Builder.Supports
{
    public class PlasticSupportBuilder
    {
        readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Working lists shared with the private helpers; each public call replaces them and hands
        /// them back.
        /// </summary>
        List<PlasticLineSupport> plasticLineSupports;
        List<PlasticPointSupport> plasticPointSupports;

        public PlasticSupportBuilder(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Numbers supports from 1 in repository order. A missing edge connection aborts the whole
        /// build with an exception.
        /// </summary>
        public List<PlasticLineSupport> GetLineSupports(Solver solver, IList<PlasticShellElement> plasticShells)
        {
            plasticLineSupports = new List<PlasticLineSupport>();
            var id = 1;
            foreach (var support in unitOfWork.LineSupportRepository.GetAll().ToList())
            {
                var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(support.EdgeType);
                if (edgeConnection == null)
                {
                    throw new Exception("Not able to create temporary line support.");
                }

                var plasticLineSupport =
                    new PlasticLineSupport(unitOfWork, support, solver, id, edgeConnection, 0, support.Get3DLineSegment(), 0);

                plasticLineSupports.Add(plasticLineSupport);
                id++;
            }

            // Removal runs before splitting, so only supports that lie on a shell are split.
            RemoveUnusedLineSupports(plasticShells);
            SplitLineSupports(plasticShells);


            return plasticLineSupports;
        }

        public List<PlasticPointSupport> GetPointSupports(Solver solver, IList<PlasticTruss> plasticTrusses)
        {
            return GetPointSupports(solver, plasticTrusses, new List<FakePlasticPointSupport>());
        }

        /// <summary>
        /// Ids run from 1 over stored supports first, then the extra supports, and are assigned
        /// before unused supports are removed, so the kept ids can have gaps.
        /// </summary>
        public List<PlasticPointSupport> GetPointSupports(Solver solver, IList<PlasticTruss> plasticTrusses, IList<FakePlasticPointSupport> fakeSupports)
        {
            plasticPointSupports = new List<PlasticPointSupport>();
            var id = 1;
            var pointSupports = unitOfWork.PointSupportRepository.GetAll().ToList();
            // Edge connections carried by the extra supports, used when the repository has no
            // entry for a support's edge type.
            var edgeConnections = fakeSupports.Select(x => x.EdgeConnection).ToList();
            var supportsWithEdgeConnection = pointSupports.Select(x => new FakePlasticPointSupport(x, unitOfWork.EdgeConnectionRepository.Get(x.EdgeType))).ToList();
            supportsWithEdgeConnection.AddRange(fakeSupports);

            foreach (var supportWithEdgeConnection in supportsWithEdgeConnection)
            {
                // The repository is tried first; the extra supports' connections are matched by
                // Guid only as a fallback.
                var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(supportWithEdgeConnection.PointSupport.EdgeType) ??
                                      edgeConnections.FirstOrDefault(x => x.Guid.Equals(supportWithEdgeConnection.PointSupport.EdgeType));
                if (edgeConnection == null)
                {
                    throw new Exception("Not able to create temporary point support.");
                }
                var plasticLimit = edgeConnection.MergeStiffnessPlasticLimit();

                var plasticPointSupport =
                    new PlasticPointSupport(supportWithEdgeConnection.PointSupport, solver, id, plasticLimit);

                // A support named exactly "PFPTemp" (case-sensitive) is flagged as fake.
                if (supportWithEdgeConnection.PointSupport.Name.Equals("PFPTemp"))
                {
                    plasticPointSupport.IsFake = true;
                }

                plasticPointSupports.Add(plasticPointSupport);
                id++;
            }
            RemoveUnusedPointSupports(plasticTrusses);

            return plasticPointSupports;
        }

        private void RemoveUnusedPointSupports(IList<PlasticTruss> plasticTrusses)
        {
            for (var i = 0; i < plasticPointSupports.Count; i++)
            {
                // A support is kept only if its position equals either end point of some truss
                // exactly.
                if (!plasticTrusses.Any(x => x.Get3DLineSegment().Point1.Equals(plasticPointSupports[i].Position) || x.Get3DLineSegment().Point2.Equals(plasticPointSupports[i].Position)))
                {
                    // The post-decrement keeps the index on the element that slid into the removed
                    // slot.
                    plasticPointSupports.RemoveAt(i--);
                }
            }
        }

        private void SplitLineSupports(IList<PlasticShellElement> plasticShells)
        {
            for (var i = 0; i < plasticLineSupports.Count; i++)
            {
                // When Split returns true, the original support is removed; the split call
                // receives the shared list itself.
                if (plasticLineSupports[i].Split(plasticShells, plasticLineSupports))
                {
                    plasticLineSupports.RemoveAt(i--);
                }
            }


            // Sorts by unique id, then by section number, so the pieces of one support follow each
            // other in order.
            plasticLineSupports = plasticLineSupports.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        private void RemoveUnusedLineSupports(IList<PlasticShellElement> plasticShells)
        {
            for (var i = 0; i < plasticLineSupports.Count; i++)
            {

                // A support survives only if one shell both has a bounding box intersecting the
                // support's box and has a plane containing the support, checked with a tolerance
                // argument of 6.
                var boxIntersecting = plasticShells.GetIntersectingBox3D(plasticLineSupports[i].GetBoundingBox3D()).ToList();
                var shellWithSurfaceSameAsSupport = plasticShells.Where(x => x.GetShell().GetPlane().IsOnPlane(plasticLineSupports[i], 6)).ToList();
                if (!boxIntersecting.Intersect(shellWithSurfaceSameAsSupport).ToList().Any())
                {
                    plasticLineSupports.RemoveAt(i--);
                }
            }
        }
    }
}

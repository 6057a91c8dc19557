/*
 * Derives the stiffnesses and plastic limits of a new support edge connection for a shell element
 * from what surrounds that element. CreateNewLineSupportEdgeConnection and
 * CreateNewPointSupportEdgeConnection are the entry points. Each asks
 * GetLimitsFromAdjacentElements for what line supports and edges of elements on other storeys
 * offer, and GetLimitsFromSupportingEdges for what the element's own connected edges offer. It
 * then combines both results with the minimum helpers. The helpers turn every edge's values into
 * the global frame with that edge's quaternion before summing, so values from differently oriented
 * edges can be added component by component.
 */
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using MoreLinq;
using PrefabPrint.PlasticOptimization.Elements;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Services
{
    public class EdgeConnectionLimitService
    {
        /// <summary>
        /// Builds the replacement connection for an existing edge from the edge's own values and
        /// the two helper results. The result is expressed in the edge's local frame, and Detach
        /// and FrictionCoefficient are copied unchanged from the edge's current connection.
        /// </summary>
        internal EdgeConnection CreateNewLineSupportEdgeConnection(PlasticEdge edge, PlasticElements allPlasticElements, IStorey storey)
        {
            // The shell owning the edge is the element that both helpers inspect; the call on the
            // next line but one obtains the same shell again.
            var elementBelow = edge.GetShellElement().GetShell();

            var limitsFromElement = GetLimitsFromAdjacentElements(elementBelow, allPlasticElements, storey);
            // Passing the edge keeps it out of the sum, so the edge does not count as its own
            // support.
            var limitsFromSupporting = GetLimitsFromSupportingEdges(edge.GetShellElement().GetShell(), edge, allPlasticElements);

            // The order matters: the edge's local stiffnesses are turned global so they share a
            // frame with both helper results, then reduced by GetMinimumStiffnesses against each,
            // and finally turned back to local with the same quaternion.
            var supportStiffness = edge.EdgeConnection.Stiffnesses.TransformToGlobal(edge.GetQuaternion())
                .GetMinimumStiffnesses(limitsFromSupporting.Stiffnesses)
                .GetMinimumStiffnesses(limitsFromElement.Stiffnesses).
                TransformToLocal(edge.GetQuaternion());

            // Plastic limits follow the same global round trip. GetLimit is applied only after the
            // return to local, using the combined local supportStiffness, so supportStiffness must
            // be computed first.
            var limit = edge.EdgeConnection.PlasticLimits.TransformToGlobal(edge.GetQuaternion())
                .GetMinimumPlasticLimits(limitsFromSupporting.PlasticLimits)
                .GetMinimumPlasticLimits(limitsFromElement.PlasticLimits).
                TransformToLocal(edge.GetQuaternion()).GetLimit(supportStiffness);

            return new EdgeConnection()
            {
                Detach = edge.EdgeConnection.Detach,
                FrictionCoefficient = edge.EdgeConnection.FrictionCoefficient,
                Stiffnesses = supportStiffness,
                PlasticLimits = limit
            };
        }

        /// <summary>
        /// Sums what the other connected edges of one shell offer, per component and per direction,
        /// in the global frame.
        /// </summary>
        private EdgeConnection GetLimitsFromSupportingEdges(
            IElementDefinition<ICoverMark> elementBelow, PlasticEdge edge, 
            PlasticElements allPlasticElements)
        {
            // First throws when no shell element in allPlasticElements carries elementBelow's
            // guid. Free edges and the edge being replaced are dropped; when edge is null, as on
            // the point support path, the null-conditional passes null to Equals instead of
            // throwing.
            var connectedEdges = allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid
                        .Equals(elementBelow.Element.Guid)).GetEdges()
                .Where(x => !x.IsFree()).Where(x => !x.Get3DLineSegment().Equals(edge?.Get3DLineSegment())).ToList();

            // Each remaining edge's stiffnesses are moved to the global frame with that edge's
            // quaternion and then passed through Inverse before summing.
            var stiffnessList = connectedEdges.Select(x => x.EdgeConnection.Stiffnesses
            .TransformToGlobal(x.GetQuaternion()).Inverse()).ToList();

            // GetLimit is applied with the edge's own stiffnesses while both are still local, and
            // only then is the result turned global and passed through Inverse.
            var plasticLimitsList = connectedEdges.Select(x => x.EdgeConnection.PlasticLimits
            .GetLimit(x.EdgeConnection.Stiffnesses).TransformToGlobal(x.GetQuaternion()).Inverse()).ToList();

            // Negative and Positive parts are summed separately for every component. With no
            // connected edges, each Sum over an empty list gives 0. For example, two edges with
            // MovingLocalZ Negative parts 4 and 6 give a Negative part of 10.
            return new EdgeConnection()
            {
                Stiffnesses = new Domain.Models.Dimension.Stiffness.Stiffnesses()
                {
                    MovingLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.MovingLocalX.Negative), 
                        stiffnessList.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.MovingLocalY.Negative), 
                        stiffnessList.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.MovingLocalZ.Negative), 
                        stiffnessList.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.RotationLocalX.Negative), 
                        stiffnessList.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.RotationLocalY.Negative), 
                        stiffnessList.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(
                        stiffnessList.Sum(x => x.RotationLocalZ.Negative), 
                        stiffnessList.Sum(x => x.RotationLocalZ.Positive)),
                },
                PlasticLimits = new Domain.Models.Dimension.Stiffness.PlasticLimits()
                {
                    MovingLocalX = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.MovingLocalX.Negative),
                        plasticLimitsList.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.MovingLocalY.Negative),
                        plasticLimitsList.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.MovingLocalZ.Negative),
                        plasticLimitsList.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.RotationLocalX.Negative),
                        plasticLimitsList.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.RotationLocalY.Negative),
                        plasticLimitsList.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Domain.Models.Dimension.Stiffness.PlasticLimit(
                        plasticLimitsList.Sum(x => x.RotationLocalZ.Negative),
                        plasticLimitsList.Sum(x => x.RotationLocalZ.Positive)),
                },
            };
        }

        /// <summary>
        /// Sums what line supports and supporting edges of neighbouring elements on other storeys
        /// offer to element, in the global frame.
        /// </summary>
        private EdgeConnection GetLimitsFromAdjacentElements(
            IElementDefinition<ICoverMark> element, 
            PlasticElements allPlasticElements, 
            IStorey storey)
        {
            // Collects the shell elements reached through ConnectedTo from every edge of element.
            // Those whose Element.Storey equals storey.Guid are removed, and DistinctBy keeps one
            // entry per element guid, so a neighbour touching several edges counts once.
            var connectedElements = allPlasticElements.GetShellElements().Where(x =>
                    x.GetElementGuid().Equals(element.Element.Guid))
                .SelectMany(x => x.GetEdges().SelectMany(y => y.ConnectedTo.Select(e => e.GetShellElement())))
                .Where(shell => shell.GetShell().Element.Storey !=
                                storey.Guid).DistinctBy(x => x.GetShell().Element.Guid).ToList();
            // A line support counts when its segment meets some edge of element's geometry in
            // exactly two parallel intersection points, with 6 passed as the second argument, as
            // in the edge match below.
            var lineSupports = allPlasticElements.GetLineSupports().Where(x => element.Mark.Geometry.GetAllEdges().Any(e =>
                e.GetLineSegment3D(element).GetParallelIntersections(x.Get3DLineSegment(), 6).Count
                    .Equals(2))).ToList();

            // Line support values enter the sums turned global but, unlike edge values, without
            // Inverse.
            var stiffnessList = lineSupports.Select(x => x.GetStiffnessesLimit().TransformToGlobal(x.GetQuaternion())).ToList();
            var plasticLimitsList = lineSupports.Select(x => x.GetPlasticLimitsLimit().TransformToGlobal(x.GetQuaternion())).ToList();

            // Keeps only the edges of neighbouring elements that overlap an edge of element by the
            // same two-point test. Each such edge enters once, however many edges of element it
            // matches.
            var supportingEdges = connectedElements.SelectMany(x => 
                x.GetEdges().Where(e => element.Mark.Geometry.GetAllEdges().Any(y => 
                    y.GetLineSegment3D(element).GetParallelIntersections(e.Get3DLineSegment(), 6).Count == 2))).ToList();

            // For each supporting edge, the helper sums the other edges of that edge's own shell,
            // excluding the supporting edge itself.
            var stiffnessList2 = supportingEdges.Select(x =>
                GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x, allPlasticElements).Stiffnesses).ToList();

            var plasticLimitsList2 = supportingEdges.Select(x =>
                GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x, allPlasticElements).PlasticLimits).ToList();

            // MovingLocalX draws only on supporting edges whose shell lies in the same plane as
            // element. The other five components use all supporting edges through stiffnessList2
            // and plasticLimitsList2.
            var stiffnessMovingLocalX = supportingEdges
                .Where(x => x.GetShellElement().GetPlane().Equals(element.GetPlane())).Select(x =>
                    GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x, allPlasticElements)
                        .Stiffnesses.MovingLocalX).ToList();

            var plasticLimitMovingLocalX = supportingEdges
                .Where(x => x.GetShellElement().GetPlane().Equals(element.GetPlane())).Select(x =>
                    GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x, allPlasticElements)
                        .PlasticLimits.MovingLocalX).ToList();


            // Each component is the supporting edge sum plus the line support sum. For example,
            // supporting edges giving MovingLocalY Positive parts 3 and 5 plus one line support
            // giving 2 produce 10. With neither source present, every part is 0.
            return new EdgeConnection()
            {
                Stiffnesses = new Domain.Models.Dimension.Stiffness.Stiffnesses()
                {
                    MovingLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(stiffnessMovingLocalX.Sum(x => x.Negative)+ stiffnessList.Sum(x => x.MovingLocalX.Negative), stiffnessMovingLocalX.Sum(x => x.Positive)+ stiffnessList.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Domain.Models.Dimension.Stiffness.Stiffness((stiffnessList2.Sum(x => x.MovingLocalY.Negative)+ stiffnessList.Sum(x => x.MovingLocalY.Negative)), stiffnessList2.Sum(x => x.MovingLocalY.Positive)+ stiffnessList.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(stiffnessList2.Sum(x => x.MovingLocalZ.Negative) + stiffnessList.Sum(x => x.MovingLocalZ.Negative), stiffnessList2.Sum(x => x.MovingLocalZ.Positive)+ stiffnessList.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Domain.Models.Dimension.Stiffness.Stiffness(stiffnessList2.Sum(x => x.RotationLocalX.Negative) + stiffnessList.Sum(x => x.RotationLocalX.Negative), stiffnessList2.Sum(x => x.RotationLocalX.Positive)+ stiffnessList.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Domain.Models.Dimension.Stiffness.Stiffness(stiffnessList2.Sum(x => x.RotationLocalY.Negative) + stiffnessList.Sum(x => x.RotationLocalY.Negative), stiffnessList2.Sum(x => x.RotationLocalY.Positive)+ stiffnessList.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Domain.Models.Dimension.Stiffness.Stiffness(stiffnessList2.Sum(x => x.RotationLocalZ.Negative) + stiffnessList.Sum(x => x.RotationLocalZ.Negative), stiffnessList2.Sum(x => x.RotationLocalZ.Positive)+ stiffnessList.Sum(x => x.RotationLocalZ.Positive)),
                },
                PlasticLimits = new Domain.Models.Dimension.Stiffness.PlasticLimits()
                {
                    MovingLocalX = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitMovingLocalX.Sum(x => x.Negative) + plasticLimitsList.Sum(x => x.MovingLocalX.Negative), plasticLimitMovingLocalX.Sum(x => x.Positive) + plasticLimitsList.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitsList2.Sum(x => x.MovingLocalY.Negative) + plasticLimitsList.Sum(x => x.MovingLocalY.Negative), plasticLimitsList2.Sum(x => x.MovingLocalY.Positive) + plasticLimitsList.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitsList2.Sum(x => x.MovingLocalZ.Negative) + plasticLimitsList.Sum(x => x.MovingLocalZ.Negative), plasticLimitsList2.Sum(x => x.MovingLocalZ.Positive) + plasticLimitsList.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitsList2.Sum(x => x.RotationLocalX.Negative) + plasticLimitsList.Sum(x => x.RotationLocalX.Negative), plasticLimitsList2.Sum(x => x.RotationLocalX.Positive) + plasticLimitsList.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitsList2.Sum(x => x.RotationLocalY.Negative) + plasticLimitsList.Sum(x => x.RotationLocalY.Negative), plasticLimitsList2.Sum(x => x.RotationLocalY.Positive) + plasticLimitsList.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimitsList2.Sum(x => x.RotationLocalZ.Negative) + plasticLimitsList.Sum(x => x.RotationLocalZ.Negative), plasticLimitsList2.Sum(x => x.RotationLocalZ.Positive) + plasticLimitsList.Sum(x => x.RotationLocalZ.Positive)),
                },
            };
        }

        /// <summary>
        /// Builds a connection for a point support, which has no edge of its own, from the element
        /// below alone. Detach and FrictionCoefficient are not set, so they keep the defaults of
        /// EdgeConnection.
        /// </summary>
        internal EdgeConnection CreateNewPointSupportEdgeConnection(IElementDefinition<ICoverMark> elementBelow, PlasticElements allPlasticElements, IStorey storey)
        {
            var limitsFromElement = GetLimitsFromAdjacentElements(elementBelow, allPlasticElements, storey);
            // A null edge means no edge is excluded by segment, so every non-free edge of the
            // element below counts.
            var limitsFromSupporting =
                GetLimitsFromSupportingEdges(elementBelow, null, allPlasticElements);

            // Both helper results are already global, so they are combined directly without
            // quaternion transforms. The combined stiffness is then handed to GetLimit when the
            // returned connection is built.
            var supportStiffness =
                limitsFromSupporting.Stiffnesses.GetMinimumStiffnesses(limitsFromElement.Stiffnesses);

            var limit = limitsFromSupporting.PlasticLimits.GetMinimumPlasticLimits(limitsFromElement.PlasticLimits);

            return new EdgeConnection()
            {
                Stiffnesses = supportStiffness,
                PlasticLimits =  limit.GetLimit(supportStiffness)
            };
        }
    }
}

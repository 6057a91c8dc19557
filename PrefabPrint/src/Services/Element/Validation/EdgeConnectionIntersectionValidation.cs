/*
 * Finds groups of edge connections where stiff connections from elements in more than two distinct
 * planes meet, and reports them. GetMultipleIntersectingEdgeConnections walks every result and
 * gathers its parallel, overlapping or jointly touching partners from other elements. It adds the
 * whole group to a shared set when those elements span three or more planes. The set lives for the
 * life of the instance. LogEdgeConnectionErrors therefore has something to log only after that
 * method has run. WindowErrorMessage shows a fixed dialog and reads no state.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.DesignErrors;
using Domain.Models.Dimension.Mark.Covers;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;

namespace PrefabPrint.Services.Element.Validation
{
    public class EdgeConnectionIntersectionValidation
    {
        /// <summary>
        /// Enumerated once per result inside the outer loop, so it is walked repeatedly.
        /// </summary>
        private readonly IEnumerable<DimensionResult3D> dimensionResults;

        /// <summary>
        /// A set, so a result reached from several groups is recorded once.
        /// </summary>
        private readonly HashSet<DimensionResult3D> edgeConnectionsErrors = new HashSet<DimensionResult3D>();

        public EdgeConnectionIntersectionValidation(IEnumerable<DimensionResult3D> dimensionResults)
        {
            this.dimensionResults = dimensionResults;
        }

        public IEnumerable<DimensionResult3D> GetMultipleIntersectingEdgeConnections()
        {
            foreach (var currentResult in dimensionResults)
            {
                // Candidates with free stiffnesses are dropped before the pairing checks.
                var intersectingEdgeConnections = dimensionResults.GetIntersectingBox3D(currentResult)
                    .Where(row => !row.GetEdgeConnection().Stiffnesses.IsFree());

                var connectedEdgeConnections =
                    GetConnectedEdgeConnectionsInNotOnlyShear(currentResult, intersectingEdgeConnections);

                // Groups whose elements lie in at most two unique planes are accepted. For
                // example, three walls meeting along one line from three planes exceed the limit.
                if (connectedEdgeConnections.Select(row => row.GetElement()).GetUniquePlanes().ToList().Count <= 2)
                {
                    continue;
                }

                foreach (var connectedEdgeConnection in connectedEdgeConnections)
                {
                    edgeConnectionsErrors.Add(connectedEdgeConnection);
                }
            }

            // Returns the accumulated set, which includes results added by earlier calls on this
            // instance.
            return edgeConnectionsErrors;
        }

        public void LogEdgeConnectionErrors()
        {
            if (edgeConnectionsErrors.Any())
            {
                IoC.Logger.Error("The following edge connections have more than one connected edge connections which is not only shear:\r\n" +
                                 edgeConnectionsErrors.First().GetStringTable(edgeConnectionsErrors));
            }
        }

        public void WindowErrorMessage()
        {
            var designErrorsLanguage = new DesignErrorsLanguage();
            var messageBoxDialogViewModel = new MessageLogBoxDialogViewModel
            {
                Title = designErrorsLanguage.EdgeConnectionEquilibriumIssueTitle,
                Icon = Common.Enum.InformationTypeEnum.Info
            };
            messageBoxDialogViewModel.MessageStringBuilder.Append(designErrorsLanguage.EdgeConnectionEquilibriumIssue);
            IoC.UI.ShowMessageLogThreadSafe(messageBoxDialogViewModel);
        }
        
        /// <summary>
        /// Builds the group for one result. A partner must belong to another element, must not be
        /// only-shear, and must be parallel to the result and share points with it.
        /// </summary>
        private static List<DimensionResult3D> GetConnectedEdgeConnectionsInNotOnlyShear(DimensionResult3D dimensionResult3D,
            IEnumerable<DimensionResult3D> intersectingBoundingBox)
        {
            var connectedEdgeConnections = new List<DimensionResult3D>();
            foreach (var currentResult in intersectingBoundingBox)
            {
                if (currentResult.GetElementGuid() == dimensionResult3D.GetElementGuid() ||
                    currentResult.GetEdgeConnection().Stiffnesses.IsOnlyShear() || !currentResult.IsParallel(dimensionResult3D))
                {
                    continue;
                }

                var intersections = dimensionResult3D.GetParallelIntersections(currentResult, 6);

                if (!intersections.Any())
                {
                    continue;
                }

                // Two or more shared points mean an overlapping stretch, which makes the candidate
                // a partner outright.
                if (1 < intersections.Count)
                {
                    connectedEdgeConnections.Add(currentResult);
                }

                // For a single touching point, both sides must be joined there. For example, the
                // end of one meeting the start of the other needs IsEndPointJoined on the first
                // and IsStartPointJoined on the second.
                var intersection = intersections.First();
                if (IsPointConnectedToEdgeConnection(intersection, currentResult) &&
                    IsPointConnectedToEdgeConnection(intersection, dimensionResult3D))
                {
                    connectedEdgeConnections.Add(currentResult);
                }
            }

            // The result itself joins its own group only when it is neither free nor only-shear,
            // so it affects the plane count only in that case.
            if (!dimensionResult3D.GetEdgeConnection().Stiffnesses.IsFree() &&
                !dimensionResult3D.GetEdgeConnection().Stiffnesses.IsOnlyShear())
            {
                connectedEdgeConnections.Add(dimensionResult3D);
            }
            
            return connectedEdgeConnections;
        }

        /// <summary>
        /// A point at Point1 needs IsStartPointJoined, and a point at Point2 needs
        /// IsEndPointJoined. Any other point counts as connected.
        /// </summary>
        private static bool IsPointConnectedToEdgeConnection(Point3D pointToCheck, DimensionResult3D edgeConnection)
        {
            if (pointToCheck.Equals(edgeConnection.Get3DLineSegment().Point1))
            {
                return edgeConnection.GetEdge().IsStartPointJoined;
            }

            return (!pointToCheck.Equals(edgeConnection.Get3DLineSegment().Point2) ||
                    edgeConnection.GetEdge().IsEndPointJoined);
        }
    }
}

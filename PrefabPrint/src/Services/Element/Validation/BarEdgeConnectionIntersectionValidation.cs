/*
 * Checks every bar element against the given edge connection results and reports the bars found to
 * connect to one. IsBarsConnectedToEdgeConnection gets all bar elements from the injected mark
 * service. For each bar, it narrows the results with GetIntersectingBox3D and asks
 * IsBarConnectedToShellEdgeConnection whether any of them connects. Touching cases are settled by
 * the endpoint rule in IsPointConnectedToEdgeConnection. Findings are not returned; they are
 * written to the logger as a table and shown in a message dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.DesignErrors;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;

namespace PrefabPrint.Services.Element.Validation
{
    public class BarEdgeConnectionIntersectionValidation
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BarEdgeConnectionIntersectionValidation(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Returns nothing; the outcome is only visible through the logged error and the dialog
        /// raised when at least one bar connects.
        /// </summary>
        public void IsBarsConnectedToEdgeConnection(IList<DimensionResult3D> edgeConnectionResults)
        {
            var elementDefinitions = elementJoinedMarkService.GetAllBarElements();

            var barConnectedToEdgeConnection = new List<IElementDefinition<IBarLocationMark>>();
            foreach (var elementDefinition in elementDefinitions)
            {
                // Only results passed by GetIntersectingBox3D for this bar are tested
                // geometrically, so the per-bar checks see a reduced candidate set.
                var intersectingEdgeConnectionResults =
                    edgeConnectionResults.GetIntersectingBox3D(elementDefinition);

                if (IsBarConnectedToShellEdgeConnection(elementDefinition, intersectingEdgeConnectionResults))
                {
                    barConnectedToEdgeConnection.Add(elementDefinition);
                }
            }

            if (barConnectedToEdgeConnection.Any())
            {
                // The table is built through the first bar's mark over the whole list, which is
                // why it sits behind the Any check.
                IoC.Logger.Error("The following bars intersects edge connections:\r\n" +
                                barConnectedToEdgeConnection.First().Mark
                                    .GetStringTable(barConnectedToEdgeConnection));

                WindowErrorMessage();
            }
        }

        private static void WindowErrorMessage()
        {
            var designErrorsLanguage = new DesignErrorsLanguage();
            var messageBoxDialogViewModel = new MessageLogBoxDialogViewModel
            {
                Title = designErrorsLanguage.BarIntersectingEdgeConnectionErrorTitle,
                Icon = Common.Enum.InformationTypeEnum.Info
            };
            messageBoxDialogViewModel.MessageStringBuilder.Append(designErrorsLanguage.BarIntersectingEdgeConnection);
            IoC.UI.ShowMessageLogThreadSafe(messageBoxDialogViewModel);
        }

        /// <summary>
        /// Returns true at the first candidate that connects, and false when none does or the
        /// candidate sequence is empty.
        /// </summary>
        private static bool IsBarConnectedToShellEdgeConnection(IElementDefinition<IBarLocationMark> bar,
            IEnumerable<DimensionResult3D> intersectingEdgeConnectionResults)
        {
            // The bar is modelled as a 3D segment from the element placement to the mark edge's 2D
            // end point mapped into 3D, so inclined bars keep their slope.
            var inclinedBarEndPoint = bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D());

            var barLineSegment = LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(inclinedBarEndPoint);
            
            foreach (var edgeConnection in intersectingEdgeConnectionResults)
            {
                // A truss is tested only at its two end points and never reaches the parallel or
                // crossing tests below.
                if (bar.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Truss)
                {
                    if (!IsTrussConnectedToEdgeConnection(barLineSegment, edgeConnection))
                    {
                        continue;
                    }

                    return true;
                }

                // For a parallel bar, a crossing point is not defined, so overlap is checked
                // instead.
                if (edgeConnection.IsParallel(barLineSegment))
                {
                    if (!IsConnectedParallel(barLineSegment, edgeConnection))
                    {
                        continue;
                    }

                    return true;
                }

                var edgeConnectionLineSegment = edgeConnection.Get3DLineSegment();

                // For non-parallel segments, the crossing point must exist within both segments
                // and must also pass the endpoint joint rule.
                if (barLineSegment.IsNotParallelSegmentsIntersecting(edgeConnectionLineSegment) &&
                    IsPointConnectedToEdgeConnection(barLineSegment.GetIntersection(edgeConnection.Get3DLine()),
                        edgeConnection))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// If Point1 lies on the edge connection, the answer depends on Point1 alone and Point2 is
        /// not examined.
        /// </summary>
        private static bool IsTrussConnectedToEdgeConnection(LineSegment3D trussLineSegment, DimensionResult3D edgeConnection)
        {
            if (edgeConnection.IsOnSegment(trussLineSegment.Point1))
            {
                return IsPointConnectedToEdgeConnection(trussLineSegment.Point1, edgeConnection);
            }

            return edgeConnection.IsOnSegment(trussLineSegment.Point2) &&
                   IsPointConnectedToEdgeConnection(trussLineSegment.Point2, edgeConnection);
        }

        /// <summary>
        /// No shared point means not connected. Two or more shared points mean the segments overlap
        /// along a stretch, which counts as connected. A single shared point falls back to the
        /// endpoint joint rule.
        /// </summary>
        private static bool IsConnectedParallel(LineSegment3D lineSegment, DimensionResult3D edgeConnection)
        {
            var intersections = lineSegment.GetParallelIntersections(edgeConnection.Get3DLineSegment(), 6);

            if (!intersections.Any())
            {
                return false;
            }

            if (1 < intersections.Count)
            {
                return true;
            }

            if (IsPointConnectedToEdgeConnection(intersections.First(), edgeConnection))
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// A point at the edge connection's Point1 counts only if IsStartPointJoined is set. A
        /// point at Point2 counts only if IsEndPointJoined is set. Any other point, such as one in
        /// the middle, always counts as connected.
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

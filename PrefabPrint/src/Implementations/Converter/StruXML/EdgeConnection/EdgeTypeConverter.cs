/*
 * Converts StruXML contour edges into the domain's 2D edges and collects the edge connections they
 * carry into a deduplicated library held by this instance. CreateEdge does the core work: it
 * computes arc angles, resolves each edge connection to a library Guid (converting new ones
 * through EdgeConnectionConverterService and merging them in), and projects points through a
 * quaternion. The library, the accumulated error text and the one-time round-edge flag persist
 * across calls until CleanEdgeConnections resets them together with the service. Results of one
 * import therefore carry into the next unless it is called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces;
using Common.Math;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.EdgeConnection
{
    public class EdgeTypeConverter : IEdgeTypeConverter, IErrorMessage
    {
        private readonly ImportStruXMLLanguage language = new ImportStruXMLLanguage();
        private List<IEdgeConnection> edgeConnections = new List<IEdgeConnection>();
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;
        private readonly StringBuilder errorMessages = new StringBuilder();

        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        /// <summary>
        /// Lets the round-edge error text be added once until CleanEdgeConnections, however many
        /// non-line edges carry a connection.
        /// </summary>
        private bool roundEdgeConnectionAdded = false;

        public EdgeTypeConverter(EdgeConnectionConverterService edgeConnectionConverterService, StruXMLGeometryConverter struXMLGeometryConverter)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
        }

        /// <summary>
        /// Only the first contour is read, and a circle edge returns its normal-based matrix at
        /// once. Otherwise the first non-arc edge gives a unit direction built from its first and
        /// last points; arcs before it are skipped, and previousPoint stays at that line's first
        /// point. Each later edge's first point gives a second direction from there. The first
        /// direction not parallel to the line fixes the matrix. With no circle and no such edge,
        /// null is returned.
        /// </summary>
        public Matrix3X3 ConvertGeometryToTransformationMatrix(List<Contour_type> contours)
        {
            Point3D normalOfFirstLine = null;
            Point3D previousPoint = new Point3D();
            foreach (Edge_type edge in contours[0].Edge)
            {
                if (edge.Type == Edgetype.CIRCLE)
                {
                    return TransformationMatrixFromArcOrCircle(edge);
                }
                if (normalOfFirstLine == null)
                {
                    if (edge.Type != Edgetype.ARC)
                    {
                        normalOfFirstLine = new Point3D(struXMLGeometryConverter.Point3D(edge.Point.First()), struXMLGeometryConverter.Point3D(edge.Point.Last()));
                        normalOfFirstLine.ConvertToUnitVector();
                        previousPoint = struXMLGeometryConverter.Point3D(edge.Point.First());
                    }
                    continue;
                }
                Point3D normalOfSecondLine = new Point3D(previousPoint, struXMLGeometryConverter.Point3D(edge.Point.First()));
                normalOfSecondLine.ConvertToUnitVector();
                if (normalOfSecondLine.IsParallel(normalOfFirstLine, 6))
                {
                    continue;
                }
                // This is the part of the second direction perpendicular to the first, normalized.
                // For example, first (1,0,0) and second (0.707,0.707,0) give cross (0,0,0.707),
                // unit (0,0,1), then (0,0,1)×(1,0,0) = (0,1,0).
                Point3D thirdNormal = normalOfFirstLine.DeepCopy().CrossProduct(normalOfSecondLine).ConvertToUnitVector().CrossProduct(normalOfFirstLine).ConvertToUnitVector();
                return new Matrix3X3(normalOfFirstLine, thirdNormal);
            }
            return null;
        }

        /// <summary>
        /// Each call appends the service's current message to the accumulated text, which also
        /// holds the round-edge error since the last CleanEdgeConnections.
        /// </summary>
        public string GetErrorMessage()
        {
            var errorConvertEdgeConnection = edgeConnectionConverterService.GetErrorMessage();
            if (!string.IsNullOrWhiteSpace(errorConvertEdgeConnection))
            {
                errorMessages.Append(errorConvertEdgeConnection);
            }
            return errorMessages.ToString();
        }

        public IEnumerable<IEdgeConnection> GetEdgeConnections()
        {
            return edgeConnections.DeepCopy();
        }

        public void CleanEdgeConnections()
        {
            // Resets all per-run state here and calls Clean on the service, so the next import
            // starts with an empty library and no messages from this one.
            edgeConnections = new List<IEdgeConnection>();
            edgeConnectionConverterService.Clean();
            roundEdgeConnectionAdded = false;
            errorMessages.Clear();
        }

        public IEnumerable<IContour> CreateListOfContours(IEnumerable<Contour_type> contours, Quaternion quaternion)
        {
            // The first contour is skipped, and the rest become contours whose edges use the
            // origin as placement. ToList runs the conversion now, so edge connections are added
            // to the library during this call rather than on later enumeration.
            return contours.Skip(1).Select(contour => new Contour { Edges = CreateListOfEdges(contour.Edge, quaternion) }).ToList();
        }

        public IEnumerable<IEdge> CreateListOfEdges(IReadOnlyList<Edge_type> edges, Quaternion quaternion)
        {
            List<IEdge> listOfEdges = new List<IEdge>();
            for (int j = edges.Count, i = 0; i < j; i++)
            {
                listOfEdges.Add(CreateEdge(edges[i], quaternion, new Point3D()));
            }
            return listOfEdges;
        }

        public IEdge CreateEdge(Edge_type edge, Quaternion quaternion, Point3D placement)
        {
            var angles = GetAngles(quaternion, edge);

            var newEdge = new Edge
            {
                EdgeType = Type(edge.Type),
                Points = new List<Point2D>(),
                Radius = edge.Radius,
                StartAngle = angles[0],
                EndAngle = angles[1]
            };

            if (edge.Edge_connection != null)
            {
                // new Guid throws FormatException when the connection's Guid string is not a valid
                // Guid.
                newEdge.FEMGuid = new Guid(edge.Edge_connection.Guid);
                newEdge.IsStartPointJoined = edge.Edge_connection.Joined_start_point;
                newEdge.IsEndPointJoined = edge.Edge_connection.Joined_end_point;
            }

            if (edge.Edge_connection != null)
            {
                // A connection on an arc or circle records the round-edge error but is still
                // converted below.
                if (newEdge.EdgeType != EdgeType.Line)
                {
                    RoundEdgeConnectionError();
                }
                // EC_free and EC_rigidity connections yield Guid.Empty and are converted here and
                // merged into the library. A library reference keeps its referenced Guid and adds
                // nothing.
                newEdge.EdgeConnectionType = FindGuidLibraryEdgeConnection(edge.Edge_connection);
                newEdge.MovingLocal = edge.Edge_connection.Moving_local;
                if (newEdge.EdgeConnectionType == Guid.Empty)
                {
                    var createdEdgeConnection = edgeConnectionConverterService.Convert(edge.Edge_connection);
                    newEdge.EdgeConnectionType = AddEdgeConnectionToLibraryGetLibraryGuid(createdEdgeConnection);
                }
            }

            foreach (Point_type_3d point in edge.Point)
            {
                newEdge.Points.Add(Transform3DPointToPoint2D(point, placement, quaternion));
            }

            return newEdge;
        }

        private void RoundEdgeConnectionError()
        {
            if (!roundEdgeConnectionAdded)
            {
                errorMessages.AppendLine(language.RoundEdgeConnectionError);
            }
            roundEdgeConnectionAdded = true;
        }

        public IEdgeConnection ConvertEdgeConnection(Rigidity_data_type2 propertiesEdgeConnection, string name)
        {
            return edgeConnectionConverterService.Convert(propertiesEdgeConnection, name);
        }

        public IEdgeConnection ConvertEdgeConnection(Rigidity_datalib_type2 propertiesEdgeConnection)
        {
            return edgeConnectionConverterService.RigidityDatalibType2Convert(propertiesEdgeConnection);
        }

        /// <summary>
        /// Returns the Guid of an equal connection already in the library, or adds this one and
        /// returns its own Guid, so equal connections on different edges share one Guid. Null input
        /// is logged and throws.
        /// </summary>
        public Guid AddEdgeConnectionToLibraryGetLibraryGuid(IEdgeConnection edgeConnection)
        {
            if (edgeConnection != null)
            {
                Guid guid = edgeConnection.GetEqualEdgeConnectionWithGuid(edgeConnections);
                if (guid == Guid.Empty)
                {
                    edgeConnections.Add(edgeConnection);
                    return edgeConnection.Guid;
                }
                else
                {
                    return guid;
                }
            }
            else
            {
                IoC.Logger.Error("Error when adding edge connection to library.");
                throw new Exception("Error when adding edge connection to library.");
            }
        }

        /// <summary>
        /// The ±Z normals are handled first because Z × normal is the zero vector for them.
        /// Otherwise the first axis is Z × normal, horizontal and perpendicular to the normal, and
        /// the second is normal × first. For example, normal (1,0,0) gives axes (0,1,0), (0,0,1),
        /// (1,0,0). Only this general case goes through Inverse3X3; the two special cases return
        /// the matrix as built.
        /// </summary>
        private Matrix3X3 TransformationMatrixFromArcOrCircle(Edge_type edge)
        {
            Point3D point = new Point3D(edge.Normal.X, edge.Normal.Y, edge.Normal.Z).ConvertToUnitVector();
            if (edge.Type == Edgetype.CIRCLE || edge.Type == Edgetype.ARC)
            {
                if (Math.Abs(point.Z - 1.0) < Math.Pow(10.0, -10.0))
                {
                    return new Matrix3X3(new Point3D(1.0, 0.0, 0.0), new Point3D(0.0, 1.0, 0.0), point);
                }

                if (Math.Abs(point.Z - (-1.0)) < Math.Pow(10.0, -10.0))
                {
                    return new Matrix3X3(new Point3D(-1.0, 0.0, 0.0), new Point3D(0.0, -1.0, 0.0), point);
                }

                var firstInPlaneAxis = new Point3D(0.0, 0.0, 1.0).CrossProduct(point).ConvertToUnitVector();
                var thirdOrtho = point.DeepCopy().CrossProduct(firstInPlaneAxis);
                thirdOrtho.ConvertToUnitVector();
                var k = new Matrix3X3(firstInPlaneAxis, thirdOrtho, point);
                k.Inverse3X3();
                return k;
            }
            else
            {
                return null;
            }
        }

        private static Guid FindGuidLibraryEdgeConnection(Ec_type ecType)
        {
            // First() throws InvalidOperationException when no item is listed. Only the first item
            // decides, and any kind other than the two checked is cast to Reference_type to read
            // its library Guid.
            var guidItem = ecType.ItemsElementName.First();

            if (guidItem == ItemsChoiceType.EC_free)
            {
                return Guid.Empty;
            }
            if (guidItem == ItemsChoiceType.EC_rigidity)
            {
                return Guid.Empty;
            }
            else
            {
                var libGuid = new Guid(((Reference_type)ecType.Items.First()).Guid);
                return libGuid;
            }
        }

        private Point2D Transform3DPointToPoint2D(Point_type_3d point, Point3D placement, Quaternion quaternion)
        {
            // The point is taken relative to placement and rotated, then only X and Y are kept;
            // the rotated Z is dropped.
            var realPoint = new Point3D(point.X, point.Y, point.Z);
            realPoint.Subtract(placement);
            realPoint.TransformPoint(quaternion);
            return new Point2D(realPoint.X, realPoint.Y);
        }

        /// <summary>
        /// Returns [start, end] in radians, and lines and circles get [0, 0]. An arc without X_axis
        /// shows a message and logs a fatal entry but still returns [0, 0], so conversion carries
        /// on. Otherwise End_angle is applied as a sweep from the start: start π/2 with End_angle
        /// π/4 gives end π/4 when clockwise and 3π/4 when not.
        /// </summary>
        private IList<double> GetAngles(Quaternion quaternion, Edge_type edge)
        {
            if (edge.Type != Edgetype.ARC)
            {
                return new List<double> { 0, 0 };
            }
            else if (edge.X_axis == null)
            {
                var message = "Bar can only be defined with a line.";
                MessageBoxDialogViewModel dialogViewModel = new MessageBoxDialogViewModel()
                {
                    Title = "Error in bar convertion",
                    CancelText = "OK"
                };
                dialogViewModel.MessageStringBuilder.Append(message);
                IoC.Logger.Fatal(message);
                IoC.UI.ShowMessageThreadSafe(dialogViewModel);
                return new List<double> { 0, 0 };
            }

            var startAng = GetStartingAngleFromAxis(quaternion, edge.X_axis);

            if (IsClockwise(quaternion, edge.Normal, edge.X_axis))
            {
                return new List<double> { startAng, startAng - edge.End_angle };
            }

            return new List<double> { startAng, startAng + edge.End_angle };
        }

        /// <summary>
        /// Crosses the normal with the axis, rotates that result and the axis, and crosses them
        /// again; the answer is true only when the result's Z is within 1e-3 of +1. Nothing is
        /// normalized, so non-unit inputs shift that Z. With no rotation and axis (1,0,0), normal
        /// (0,0,-1) gives (0,-1,0) then (0,0,1), which is clockwise; normal (0,0,1) ends at
        /// (0,0,-1), which is not.
        /// </summary>
        public bool IsClockwise(Quaternion quaternion, Point_type_3d normalPoint, Point_type_3d xAxis)
        {
            var position = new Point3D(xAxis.X, xAxis.Y, xAxis.Z);
            var normal = new Point3D(normalPoint.X, normalPoint.Y, normalPoint.Z);
            var rotatedNormal = normal.CrossProduct(position);
            var theRotatedNormal = quaternion.RotatedPoint3D(rotatedNormal);
            var rotatedPos = quaternion.RotatedPoint3D(new Point3D(position.X, position.Y, position.Z));
            var newRotationNormal = theRotatedNormal.CrossProduct(rotatedPos);
            var rotated = Math.Abs(newRotationNormal.Z - 1.000) < Math.Pow(10, -3);
            return rotated;
        }

        private double GetStartingAngleFromAxis(Quaternion quaternion, Point_type_3d xAxis)
        {
            Point3D xAxisPoint = quaternion.RotatedPoint3D(new Point3D(xAxis.X, xAxis.Y, xAxis.Z));
            // Atan2 returns (-π, π]. Negatives get 2π added, so a rotated axis (0,-1,0) gives -π/2
            // and then 3π/2.
            double rad = Math.Atan2(xAxisPoint.Y, xAxisPoint.X);
            if (rad < 0.0)
            {
                rad += 6.2831853071795862;
            }
            if (6.2831853071795862 < rad)
            {
                rad -= 6.2831853071795862;  //360 degrees angle
            }
            return rad;
        }

        private EdgeType Type(Edgetype type)
        {
            return type switch
            {
                Edgetype.LINE => EdgeType.Line,
                Edgetype.ARC => EdgeType.Arc,
                Edgetype.CIRCLE => EdgeType.Circle,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
            };
        }
    }
}

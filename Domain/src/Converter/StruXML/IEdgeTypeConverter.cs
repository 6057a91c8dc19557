/*
 * Declares the geometry and connection conversions that the mark converters rely on. It turns
 * contours into a transformation matrix, and turns contours and edges into model parts oriented by
 * a quaternion. It also turns rigidity records into edge connections, which are read through
 * GetEdgeConnections, cleared through CleanEdgeConnections, or added to a library that returns a
 * Guid. Through IErrorMessage it also carries error reporting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using Domain.Converter.StruXML;
using Common.Geometry;
using Common.Math;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.SectionMaterial;
using PribeDex.Interop.StruXml.Data;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Common.Interfaces;

namespace Domain.Converter.StruXML
{
    public interface IEdgeTypeConverter : IErrorMessage
    {
        Matrix3X3 ConvertGeometryToTransformationMatrix(List<Contour_type> contours);
        IEnumerable<IEdgeConnection> GetEdgeConnections();
        void CleanEdgeConnections();
        /// <summary>
        /// The quaternion orients each created part; CreateEdge additionally takes a placement
        /// point.
        /// </summary>
        IEnumerable<IContour> CreateListOfContours(IEnumerable<Contour_type> contours, Quaternion quaternion);
        IEnumerable<IEdge> CreateListOfEdges(IReadOnlyList<Edge_type> edges, Quaternion quaternion);
        IEdge CreateEdge(Edge_type edge, Quaternion quaternion, Point3D placement);
        /// <summary>
        /// The rigidity-data overload takes a name from the caller, while the library-record
        /// overload takes none.
        /// </summary>
        IEdgeConnection ConvertEdgeConnection(Rigidity_data_type2 propertiesEdgeConnection, string name);
        IEdgeConnection ConvertEdgeConnection(Rigidity_datalib_type2 propertiesEdgeConnection);
        Guid AddEdgeConnectionToLibraryGetLibraryGuid(IEdgeConnection edgeConnection);
        /// <summary>
        /// Decides orientation from a quaternion, a normal point and an x-axis point.
        /// </summary>
        bool IsClockwise(Quaternion quaternion, Point_type_3d normalPoint, Point_type_3d xAxis);
    }
}

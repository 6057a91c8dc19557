/*
 * Converts the point supports read from a StruXML database into domain point supports, each linked
 * to an edge connection registered with the edge type converter. Convert first registers every
 * point-support library entry as an edge connection that keeps its library guid, then maps each
 * support. A group stiffness takes its connection inline or from the library. Otherwise it falls
 * back to a connection already registered under the referenced guid, with its rotation taken
 * straight from local X and local Y. A directed stiffness builds a new connection with springs and
 * slip limits on local Z, and a rotation whose Z axis is the spring direction.
 */
using Common.Geometry;
using Common.Math;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Supports;
using Domain.DataTransferObject.Stiffness;
using Domain.DataTransferObject.Support;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Point_support_type = PribeDex.Interop.StruXml.Data.Point_support_type;
using Support_rigidity_data_typeDirected = PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeDirected;

namespace PrefabPrint.Implementations.Converter.StruXML.Supports
{
    public class PointSupportConverterService : IPointSupportConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;

        public PointSupportConverterService(
            IDatabaseStruXML databaseStruXML,
            IEdgeTypeConverter edgeTypeConverter,
            StruXMLGeometryConverter struXMLGeometryConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.edgeTypeConverter = edgeTypeConverter;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
        }

        public IEnumerable<IPointSupport> Convert()
        {
            List<IPointSupport> returnList = new List<IPointSupport>();
            // With no point supports nothing is registered, and an empty list comes back.
            if (databaseStruXML.GetPointSupports() == null) return returnList;

            // Registration must come first, because GroupEdgeConnection looks up referenced guids
            // among the registered connections.
            foreach (var edge in this.AddLibrary()) 
                edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edge);

            returnList.AddRange(databaseStruXML.GetPointSupports().Select(ConvertLineSupport));
            return returnList;
        }

        private IEnumerable<IEdgeConnection> AddLibrary()
        {
            List<IEdgeConnection> edgeConnetionLibrary = new List<IEdgeConnection>();
            // The typed foreach casts each library element to Rigidity_datalib_type2, and its Item
            // must be a Rigidity_data_type2, or an InvalidCastException is thrown.
            foreach (Rigidity_datalib_type2 library in databaseStruXML.GetPointSupportLibrary())
            {
                var edge = edgeTypeConverter.ConvertEdgeConnection((Rigidity_data_type2)library.Item, library.Name);
                edge.Guid = new Guid(library.Guid);
                edgeConnetionLibrary.Add(edge);
            }

            return edgeConnetionLibrary;
        }

        /// <summary>
        /// Converts a single point support, despite the method's name.
        /// </summary>
        private IPointSupport ConvertLineSupport(Point_support_type pointSupport)
        {
            var position = struXMLGeometryConverter.Point3D(pointSupport.Position);
            var pointsSupport = new PointSupport()
            {
                Guid = new Guid(pointSupport.Guid),
                Name = pointSupport.Name,
                Position = position
            };

            IEdgeConnection? edgeConnection = null;
            // If Item is neither case, edgeConnection stays null and Rotation is left unset.
            switch (pointSupport.Item)
            {
                case Support_rigidity_data_typeGroup stiffness:
                {
                    var libraryStiffness = stiffness.Items.First();
                    if (libraryStiffness is Rigidity_data_type2 stiffnessStruXML)
                        edgeConnection = edgeTypeConverter.ConvertEdgeConnection(stiffnessStruXML, pointSupport.Name);
                    else
                    {
                        // The first item is cast to Reference_type without a type check, so an
                        // item that is neither inline rigidity nor a reference throws here.
                        if (databaseStruXML.GetPointSupportLibrary().Select(x => x.Guid).Contains(((Reference_type)libraryStiffness).Guid))
                        {
                            libraryStiffness = databaseStruXML.GetPointSupportLibrary().First(x => x.Guid == ((Reference_type)libraryStiffness).Guid);
                            edgeConnection = edgeTypeConverter.ConvertEdgeConnection((Rigidity_datalib_type2)libraryStiffness);
                        }
                        else edgeConnection = GroupEdgeConnection(stiffness);
                    }
                    var localX = struXMLGeometryConverter.Point3D(stiffness.Local_x);
                    var localY = struXMLGeometryConverter.Point3D(stiffness.Local_y);
                    // Unlike line supports, the local axes are used directly, with no check of the
                    // project version.
                    pointsSupport.Rotation = new Matrix3X3(localX, localY).ConvertTransformationMatrixToQuaternion();
                    break;
                }
                case Support_rigidity_data_typeDirected directedStiffness:
                {
                    // The unit spring direction becomes the local Z axis of the rotation.
                    var supportLineDirection = struXMLGeometryConverter.Point3D(directedStiffness.Direction).ConvertToUnitVector();
                    edgeConnection = SingleSupportEdgeConnection(pointSupport);
                    // A helper axis that is not parallel to the spring direction is chosen. Global
                    // X is used when the direction is within 0.1 of ±Z in its Z component;
                    // otherwise global Z is used. This keeps the cross product below from being
                    // zero.
                    var directionToCalculateAxis = Math.Abs(Math.Abs(supportLineDirection.Z) - 1) < 0.1
                        ? new Point3D(1, 0, 0)
                        : new Point3D(0, 0, 1);
                    // With the standard cross product, a direction (0,0,1) picks helper (1,0,0).
                    // That gives xAxis = (1,0,0)×(0,0,1) = (0,-1,0) and yAxis = (0,0,1)×(0,-1,0) =
                    // (1,0,0), a right-handed frame with Z = (0,0,1).
                    var xAxis = directionToCalculateAxis.CrossProduct(supportLineDirection).ConvertToUnitVector();
                    // CrossProduct is called on a copy, so supportLineDirection is passed
                    // unchanged as the third axis.
                    var yAxis = supportLineDirection.DeepCopy().CrossProduct(xAxis).ConvertToUnitVector();
                    pointsSupport.Rotation = new Matrix3X3(xAxis, yAxis, supportLineDirection).ConvertTransformationMatrixToQuaternion();
                    break;
                }
            }

            pointsSupport.EdgeType = edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
            return pointsSupport;
        }

        /// <summary>
        /// Handles only references. First throws if no registered connection has the guid.
        /// </summary>
        private IEdgeConnection GroupEdgeConnection(Support_rigidity_data_typeGroup stiffness)
        {
            var guidString = ((Reference_type)stiffness.Items.First()).Guid;
            return edgeTypeConverter.GetEdgeConnections().First(x => x.Guid == new Guid(guidString));
        }

        private IEdgeConnection SingleSupportEdgeConnection(Point_support_type pointSupport)
        {
            // The cast holds because this is only called from the directed branch.
            Support_rigidity_data_typeDirected directedStiffnessStruXML = (Support_rigidity_data_typeDirected)pointSupport.Item;
            return new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection()
            {
                Name = pointSupport.Name, 
                Stiffnesses = SetStiffness(directedStiffnessStruXML), 
                PlasticLimits = SetPlasticLimits(directedStiffnessStruXML)
            };
        }

        /// <summary>
        /// Springs of a point support always act on local Z, which the rotation aligns with the
        /// spring direction. If a name repeats in the parallel arrays, the later entry wins, and
        /// absent springs stay null.
        /// </summary>
        private IStiffnesses SetStiffness(Support_rigidity_data_typeDirected stiffnessStruXML)
        {
            IStiffness? movingLocalZ = null;
            IStiffness? rotationLocalZ = null;
            for (int i = 0; i < stiffnessStruXML.Items.Length; i++)
            {
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Spring_stiff)
                    movingLocalZ = ConvertStiffness((Stiff_base_type)stiffnessStruXML.Items[i]);
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Rotspring_stiff)
                    rotationLocalZ = ConvertStiffness((Stiff_base_type)stiffnessStruXML.Items[i]);
            }

            return new Stiffnesses()
            {
                MovingLocalZ = movingLocalZ,
                RotationLocalZ = rotationLocalZ
            };
        }

        private static IStiffness ConvertStiffness(Stiff_base_type stiffnessStruXML)
        {
            return new Stiffness()
            {
                Positive = stiffnessStruXML.Pos,
                Negative = stiffnessStruXML.Neg
            };
        }

        /// <summary>
        /// Only limits present in the file are assigned, so the others keep the defaults of
        /// PlasticLimits.
        /// </summary>
        private IPlasticLimits SetPlasticLimits(Support_rigidity_data_typeDirected stiffnessStruXML)
        {
            PlasticLimits limits = new PlasticLimits();
            IPlasticLimit? movingLocalZ = null;
            IPlasticLimit? rotationLocalZ = null;
            for (int i = 0; i < stiffnessStruXML.Items.Length; i++)
            {
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Spring_slip_line)
                    movingLocalZ = ConvertPlasticLimit((Plasticity_type)stiffnessStruXML.Items[i]);
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.RotSpring_slip_line)
                    rotationLocalZ = ConvertPlasticLimit((Plasticity_type)stiffnessStruXML.Items[i]);
            }

            if (movingLocalZ is not null) limits.MovingLocalZ = movingLocalZ;
            if (rotationLocalZ is not null) limits.RotationLocalZ = rotationLocalZ;
            return limits;
        }

        private static IPlasticLimit ConvertPlasticLimit(Plasticity_type plasticityType)
        {
            // Any unspecified bound defaults to 10^6 (1,000,000), the same as for line supports.
            return new PlasticLimit()
            {
                Positive =
                    plasticityType.PosSpecified ? plasticityType.Pos : Math.Pow(10, 6),
                Negative =
                    plasticityType.NegSpecified ? plasticityType.Neg : Math.Pow(10, 6)
            };
        }
    }
}

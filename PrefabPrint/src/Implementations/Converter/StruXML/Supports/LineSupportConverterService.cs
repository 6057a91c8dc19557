/*
 * Converts the line supports read from a StruXML database into domain line supports, each linked
 * to an edge connection registered with the edge type converter. Convert first turns every entry
 * of the line-support library into an edge connection that keeps the library guid and registers
 * it. Only then does it map each support, so references to library guids can be looked up while
 * supports are converted. For each support, a group stiffness takes its connection inline, from
 * the library or from registered connections, and its rotation from the local axes. A directed
 * stiffness builds a new connection whose springs lie on local X or local Z, depending on whether
 * the spring direction is parallel to the line.
 */
using Common.Geometry;
using Common.Interfaces;
using Common.Math;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Supports;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PrefabPrint.Implementations.Converter.StruXML.EdgeConnection;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Line_support_type = PribeDex.Interop.StruXml.Data.Line_support_type;
using Support_rigidity_data_typeDirected = PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeDirected;

namespace PrefabPrint.Implementations.Converter.StruXML.Supports
{
    public class LineSupportConverterService : ILineSupportConverterService, IErrorMessage
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;

        public LineSupportConverterService(
            IDatabaseStruXML databaseStruXML,
            IEdgeTypeConverter edgeTypeConverter,
            EdgeConnectionConverterService edgeConnectionConverterService,
            StruXMLGeometryConverter struXMLGeometryConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.edgeTypeConverter = edgeTypeConverter;
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
        }

        /// <summary>
        /// Only errors collected by the edge connection converter are reported; this class adds
        /// none of its own.
        /// </summary>
        public string GetErrorMessage()
        {
            return edgeConnectionConverterService.GetErrorMessage();
        }

        public IEnumerable<ILineSupport> Convert()
        {
            List<ILineSupport> returnList = new List<ILineSupport>();
            // With no line supports the library is not registered at all, and an empty list comes
            // back.
            if (databaseStruXML.GetLineSupports() == null) return returnList;

            // Library connections must be registered before any support is converted, because
            // GroupEdgeConnection finds referenced connections through GetEdgeConnections by guid.
            foreach (var edge in this.AddLibrary())
                edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edge);

            returnList.AddRange(databaseStruXML.GetLineSupports().Select(ConvertLineSupport));
            return returnList;
        }

        /// <summary>
        /// Every library item must be a Rigidity_data_type2, or the cast throws. A guid string that
        /// does not parse makes new Guid throw FormatException.
        /// </summary>
        private IEnumerable<IEdgeConnection> AddLibrary()
        {
            List<IEdgeConnection> edgeConnetionLibrary = new List<IEdgeConnection>();
            foreach (var library in databaseStruXML.GetLineSupportLibrary())
            {
                var stiffnessStruXml = (Rigidity_data_type2) library.Item;
                var edge = edgeTypeConverter.ConvertEdgeConnection(stiffnessStruXml, library.Name);
                // The connection takes the library's guid, replacing whatever guid the converter
                // gave it, so supports that reference this entry can find it.
                edge.Guid = new Guid(library.Guid);
                edgeConnetionLibrary.Add(edge);

            }

            return edgeConnetionLibrary;
        }

        private ILineSupport ConvertLineSupport(Line_support_type lineSupport)
        {
            // Only the first and last edge points are used; any points between them are ignored.
            var p0 = struXMLGeometryConverter.Point3D(lineSupport.Edge.Point.First());
            var p1 = struXMLGeometryConverter.Point3D(lineSupport.Edge.Point.Last());
            var normal = struXMLGeometryConverter.Point3D(lineSupport.Edge.Normal);
            var lineSupportReturn = new LineSupport(p0, p1, normal)
            {
                Guid = new Guid(lineSupport.Guid),
                Name = lineSupport.Name
            };

            // Stays null when Item is neither a group nor a directed stiffness; in that case it is
            // passed on as null and Rotation is left unset.
            IEdgeConnection? edgeConnection = null;
            switch (lineSupport.Item)
            {
                case Support_rigidity_data_typeGroup stiffness:
                {
                    // Only the first item of the group decides the connection. An empty Items
                    // array makes First throw.
                    var library = stiffness.Items.First();
                    if (library is Rigidity_data_type2 stiffnessStruXML)
                        edgeConnection = edgeTypeConverter.ConvertEdgeConnection(stiffnessStruXML, lineSupport.Name);
                    else
                    {
                        // A reference whose guid is not in the line-support library falls through
                        // to GroupEdgeConnection, which searches the connections already
                        // registered.
                        if (library is Reference_type && databaseStruXML.GetLineSupportLibrary().Select(x => x.Guid).Contains(((Reference_type)library).Guid))
                        {
                            library = databaseStruXML.GetLineSupportLibrary().First(x => x.Guid == ((Reference_type)library).Guid);
                            edgeConnection = edgeTypeConverter.ConvertEdgeConnection((Rigidity_datalib_type2)library);
                        }
                        else edgeConnection = GroupEdgeConnection(stiffness);
                    }
                    lineSupportReturn.Rotation = SupportQuaternion(stiffness);
                    break;
                }
                case Support_rigidity_data_typeDirected directedStiffness:
                {
                    // The line direction is built from the two end points and becomes the first
                    // axis of the rotation matrix.
                    var supportLineDirection = new Point3D(p0, p1).ConvertToUnitVector();
                    edgeConnection = SingleSupportEdgeConnection(lineSupport, supportLineDirection);
                    var localY = struXMLGeometryConverter.Point3D(directedStiffness.Direction).ConvertToUnitVector();
                    // When the spring direction is parallel to the line direction, the cross product would
                    // be zero, so a global axis replaces it. The choice is the same as for point
                    // supports.
                    if (supportLineDirection.IsParallel(localY, 6))
                        localY = Math.Abs(Math.Abs(localY.Z) - 1) < 0.1 ? new Point3D(1, 0, 0) : new Point3D(0, 0, 1);
                    // The second axis is localY × line direction, which stays perpendicular to the
                    // line. For example, a line along X with localY = (0,0,1) is parallel-free;
                    // the cross product gives an axis in the XY plane.
                    lineSupportReturn.Rotation = new Matrix3X3(supportLineDirection, localY.CrossProduct(supportLineDirection))
                        .ConvertTransformationMatrixToQuaternion();
                    break;
                }
            }

            lineSupportReturn.EdgeType = edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
            return lineSupportReturn;
        }

        private Quaternion SupportQuaternion(Support_rigidity_data_typeGroup supportRigidityDataTypeGroup)
        {
            // Project versions below 22 store the local axes in a different convention, so the
            // first axis is derived as localY × localX instead of being read directly.
            if (databaseStruXML.GetProjectVersion() < 22)
            {
                var localY = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_y);
                var localX = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_x);
                // CrossProduct is called on a copy, so the localY passed as the second argument is
                // the value read from the file, whatever CrossProduct does to its receiver.
                return new Matrix3X3(localY.DeepCopy().CrossProduct(localX), localY).ConvertTransformationMatrixToQuaternion();
            }
            else
            {
                var localX = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_x);
                var localY = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_y);
                return new Matrix3X3(localX, localY).ConvertTransformationMatrixToQuaternion();
            }
        }

        private IEdgeConnection SingleSupportEdgeConnection(Line_support_type lineSupportStruXml, Point3D supportLineDirection)
        {
            // The cast holds only because this is called from the directed branch, where Item is
            // already known to be a Support_rigidity_data_typeDirected.
            Support_rigidity_data_typeDirected directedStiffnessStruXML = (Support_rigidity_data_typeDirected)lineSupportStruXml.Item;
            return new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection()
            {
                Name = lineSupportStruXml.Name, 
                Stiffnesses = SetStiffness(directedStiffnessStruXML, supportLineDirection), 
                PlasticLimits = SetPlasticLimits(directedStiffnessStruXML, supportLineDirection)
            };
        }

        private IStiffnesses SetStiffness(Support_rigidity_data_typeDirected stiffnessStruXML,
            Point3D supportLineDirection)
        {
            // Items and ItemsElementName are parallel arrays: the element name at index i tells
            // what Items[i] holds. If a name repeats, the later entry overwrites the earlier one.
            var supportStiffnessDirection = struXMLGeometryConverter.Point3D(stiffnessStruXML.Direction);
            
            IStiffness? localX = null, rotationLocalX = null;
            for (int i = 0; i < stiffnessStruXML.Items.Length; i++)
            {
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Spring_stiff)
                    localX = ConvertStiffness((Stiff_base_type)stiffnessStruXML.Items[i]);
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Rotspring_stiff)
                    rotationLocalX = ConvertStiffness((Stiff_base_type)stiffnessStruXML.Items[i]);
            }

            // A spring pointing along the line (parallel within the given tolerance) is stored on
            // local X. Any other direction is stored on local Z. Springs missing from the file
            // stay null.
            if (supportLineDirection.IsParallel(supportStiffnessDirection, 6))
            {
                return new Stiffnesses() {MovingLocalX = localX, RotationLocalX = rotationLocalX};
            }

            return new Stiffnesses() {MovingLocalZ = localX, RotationLocalZ = rotationLocalX};
        }

        private IEdgeConnection GroupEdgeConnection(Support_rigidity_data_typeGroup stiffness)
        {
            var firstStiffness = stiffness.Items.First();

            // A reference is resolved against the connections already registered. First throws if
            // no registered connection has that guid.
            if (firstStiffness is Reference_type)
            {
                var guidString = ((Reference_type)stiffness.Items.First()).Guid;
                return edgeTypeConverter.GetEdgeConnections().First(x => x.Guid == new Guid(guidString));
            }
            // Anything other than a reference must be a Rigidity_group_type2, or this cast throws.
            Rigidity_group_type2 rigidity = (Rigidity_group_type2)firstStiffness;
            var stiffnesses = edgeConnectionConverterService.StiffnessRecordConverter(rigidity.Springs);
            var plasticLimits = edgeConnectionConverterService.PlasticLimitsConverter(rigidity.Plastic_limits);
            return new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection()
            {
                // Each inline group gets a fresh guid, so two supports with identical springs
                // still yield separate connections.
                Guid = Guid.NewGuid(),
                Name = "Line support",
                FrictionCoefficient = 1,
                Detach = DetachEnum.None,
                Stiffnesses = stiffnesses,
                PlasticLimits = plasticLimits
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
        /// Uses the same parallel-array scan and the same local X or local Z choice as
        /// SetStiffness, but for the slip-line limits.
        /// </summary>
        private IPlasticLimits SetPlasticLimits(Support_rigidity_data_typeDirected stiffnessStruXML,
            Point3D supportLineDirection)
        {
            var supportStiffnessDirection = struXMLGeometryConverter.Point3D(stiffnessStruXML.Direction);
            PlasticLimits returanble = new PlasticLimits();
            IPlasticLimit? localX = null, rotationLocalX = null;
            for (int i = 0; i < stiffnessStruXML.Items.Length; i++)
            {
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.Spring_slip_line)
                    localX = ConvertPlasticLimit((Plasticity_type)stiffnessStruXML.Items[i]);
                if (stiffnessStruXML.ItemsElementName[i] == ItemsChoiceType4.RotSpring_slip_line)
                    rotationLocalX = ConvertPlasticLimit((Plasticity_type)stiffnessStruXML.Items[i]);
            }

            if (supportLineDirection.IsParallel(supportStiffnessDirection, 6))
            {
                // Only limits found in the file are assigned, so the other properties keep
                // whatever PlasticLimits sets by default.
                if (localX is not null) returanble.MovingLocalX = localX;
                if (rotationLocalX is not null) returanble.RotationLocalX = rotationLocalX;
                return returanble;
            }
            if (localX is not null) returanble.MovingLocalZ = localX;
            if (rotationLocalX is not null) returanble.RotationLocalZ = rotationLocalX;
            return returanble;
        }

        private static IPlasticLimit ConvertPlasticLimit(Plasticity_type plasticityType)
        {
            // A bound that is not specified defaults to 10^6 (1,000,000). For example, Pos 5 with
            // no Neg gives Positive 5 and Negative 1,000,000.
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

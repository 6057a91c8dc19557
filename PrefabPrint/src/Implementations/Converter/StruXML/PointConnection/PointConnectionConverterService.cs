/*
 * Builds the domain point connections from the StruXML connected-points entries. For each entry it
 * parses the identifiers and turns the local x and y axes into a rotation quaternion. It also
 * collects the referenced element Guids and the placement points, and reads the connection type
 * Guid from the first item, which must already be a reference.
 */
using Common.Math;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements;
using Domain.DataTransferObject.PointConnections;
using Domain.File.IO;
using Domain.Models.Dimension.PointConnections;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PrefabPrint.Implementations.Converter.StruXML.PointConnection
{
    public class PointConnectionConverterService : IPointConnectionConverterService, IEnumerableConverter<IPointConnection>
    {
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly IDatabaseStruXML databaseStruXML;

        public PointConnectionConverterService(StruXMLGeometryConverter struXMLGeometryConverter, IDatabaseStruXML databaseStruXML)
        {
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IPointConnection> Convert()
        {
            // The global qualifier is needed because inside this namespace the bare name
            // PointConnection resolves to the namespace, not the model class.
            List<global::Domain.Models.Dimension.PointConnections.PointConnection> pointConnections = new List<global::Domain.Models.Dimension.PointConnections.PointConnection>();
            foreach (PribeDex.Interop.StruXml.Data.Connected_points_type aPointConnection in databaseStruXML.GetPointConnections())
            {
                // The cast throws unless the first item is a Reference_type.
                // PointConnectionTypeLibraryConverter replaces inline definitions with such
                // references, so when both share the same database objects it has to run before
                // this.
                PribeDex.Interop.StruXml.Data.Reference_type foundPointConnectionType = (PribeDex.Interop.StruXml.Data.Reference_type)aPointConnection.Items.First();
                pointConnections.Add(new global::Domain.Models.Dimension.PointConnections.PointConnection
                {
                    Guid = new Guid(aPointConnection.Guid),
                    Name = aPointConnection.Name,
                    Quaternion = new Matrix3X3(struXMLGeometryConverter.Point3D(aPointConnection.Local_x), struXMLGeometryConverter.Point3D(aPointConnection.Local_y)).ConvertTransformationMatrixToQuaternion(),
                    ElementReferences = aPointConnection.Ref.Select(x => new Guid(x.Guid)).ToList(),
                    PointConnectionType = new Guid(foundPointConnectionType.Guid),
                    Points = aPointConnection.Point.Select(point => struXMLGeometryConverter.Point3D(point)).ToList()
                });
            }
            return pointConnections;
        }
    }
}

/*
 * Builds the library of point connection types and links each connected-points entry to one of
 * them. Convert first converts the library entries through the edge connection service.
 * ConnectPointConnectionsToType then converts each inline definition, adds it to the list or
 * reuses an equal entry, and rewrites the database entry to a reference to that library Guid. The
 * library list is shared state that AddEdgeConnectionToLibraryGetLibraryGuid relies on, so Convert
 * must run first; the edge service's error text is copied afterwards for GetErrorMessage.
 */
using Common.InversionOfControl.Base;
using Common.Interfaces;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.PointConnections;
using PrefabPrint.Implementations.Converter.StruXML.EdgeConnection;
using System;
using System.Collections.Generic;
using System.Linq;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.PointConnection
{
    public class PointConnectionTypeLibraryConverter : IPointConnectionTypeLibraryConverter, IEnumerableConverter<IPointConnectionType>, IErrorMessage
    {
        /// <summary>
        /// Null until Convert has run.
        /// </summary>
        private string errors;
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;
        private readonly IDatabaseStruXML databaseStruXML;
        private List<IPointConnectionType> pointConnectionTypes;

        public PointConnectionTypeLibraryConverter(EdgeConnectionConverterService edgeConnectionConverterService, IDatabaseStruXML databaseStruXML)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IPointConnectionType> Convert()
        {
            //First part in StruXML Point connection type all the edge connections are added
            pointConnectionTypes = databaseStruXML.GetPointConnectionTypesLibrary()
                .Select(rigidityDatalibType2 => edgeConnectionConverterService.ConvertToPointConnection(rigidityDatalibType2))
                .Cast<IPointConnectionType>().ToList();

            ConnectPointConnectionsToType();

            errors = edgeConnectionConverterService.GetErrorMessage();

            return pointConnectionTypes;
        }

        public string GetErrorMessage()
        {
            return errors;
        }

        private void ConnectPointConnectionsToType()
        {
            foreach (PribeDex.Interop.StruXml.Data.Connected_points_type pointConnection in databaseStruXML.GetPointConnections())
            {
                ItemsChoiceType7 itemType = pointConnection.ItemsElementName.First();
                object point = pointConnection.Items.First();

                // An entry that already points to a library type with a real Guid is left as is; a
                // reference with an empty Guid falls through and is converted like an inline
                // definition.
                if (itemType == ItemsChoiceType7.REFERENCE)
                {
                    PribeDex.Interop.StruXml.Data.Reference_type reference = (PribeDex.Interop.StruXml.Data.Reference_type) pointConnection.Items.First();
                    if (reference != null && new Guid(reference.Guid) != Guid.Empty)
                    {
                        continue;
                    }
                }

                IPointConnectionType pointConnectionType = edgeConnectionConverterService.ConvertToPointConnection(point);
                pointConnectionType.Name = pointConnection.Name;
                Guid libraryguid = this.AddEdgeConnectionToLibraryGetLibraryGuid(pointConnectionType);
                // Element names and items are parallel arrays, so both are replaced together to
                // keep the single REFERENCE name aligned with its Reference_type.
                pointConnection.ItemsElementName = new[] { ItemsChoiceType7.REFERENCE };
                pointConnection.Items = new object[]
                {
                    new Reference_type {Guid = libraryguid.ToString()}
                };
            }
        }

        public Guid AddEdgeConnectionToLibraryGetLibraryGuid(IPointConnectionType edgeConnection)
        {
            if (edgeConnection != null)
            {
                // Example: two connections have equal inline definitions. The first is appended
                // and returns its own Guid, and the second finds it and gets the same Guid, so
                // both reference one library entry.
                Guid equalEdgeConnection = edgeConnection.GetEqualEdgeConnectionWithGuid(pointConnectionTypes);
                if (equalEdgeConnection == Guid.Empty)
                {
                    pointConnectionTypes.Add(edgeConnection);
                    return edgeConnection.Guid;
                }

                return equalEdgeConnection;
            }

            string errorMsg = "Error when adding point connection type library.";
            IoC.Logger.Error(errorMsg);
            throw new Exception(errorMsg);
        }
    }
}

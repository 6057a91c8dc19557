/*
 * Converts every line connection in the StruXML database's library through
 * EdgeConnectionConverterService and keeps the service's error text from that run. GetErrorMessage
 * returns null until Convert has run; after that it returns the text captured at the end of the
 * latest Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.EdgeConnection;


namespace PrefabPrint.Implementations.Converter.StruXML.EdgeConnection
{
    public class EdgeTypeLibraryConverter : IEdgeTypeLibraryConverter, IEnumerableConverter<IEdgeConnection>, IErrorMessage
    {
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Replaced on each Convert call with the service's error text.
        /// </summary>
        string errors;

        public EdgeTypeLibraryConverter(EdgeConnectionConverterService edgeConnectionConverterService, IDatabaseStruXML databaseStruXML)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IEdgeConnection> Convert()
        {
            // Select is lazy; the first ToList runs every conversion before the error text is read
            // on the next line, so that text covers the whole library.
            List<IEdgeConnection> edgeConnections = databaseStruXML.GetLineConnectionLibrary().Select(edgeConnection =>
                edgeConnectionConverterService.Convert(edgeConnection)).ToList().Cast<IEdgeConnection>().ToList();
            errors = edgeConnectionConverterService.GetErrorMessage();
            return edgeConnections;
        }

        public string GetErrorMessage()
        {
            return errors;
        }
    }
}

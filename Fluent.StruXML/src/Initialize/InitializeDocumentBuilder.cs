using System.Collections.Generic;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Initialize
{
    /// <summary>
    /// Fills the header of a new model in order: guid, source software, country. Only the current
    /// database is written; the list of earlier ones is not touched.
    /// </summary>
    public class InitializeDocumentBuilder : IGuidBuilder<ISourceSoftWareBuilder>, ISourceSoftWareBuilder, ICountryBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        public InitializeDocumentBuilder(IFluentStruXML fluentStruXML, List<Database> databases, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public ISourceSoftWareBuilder SetGuid(System.Guid guid)
        {
            database.Guid = guid.ToString();
            return this;
        }

        public ICountryBuilder SetSourceSoftware(string sourceSoftware)
        {
            database.Source_software = sourceSoftware;
            return this;
        }

        public IFluentStruXML SetCountry(Eurocodetype eurocodeType)
        {
            database.Country = eurocodeType;
            return fluentStruXML;
        }
    }
}

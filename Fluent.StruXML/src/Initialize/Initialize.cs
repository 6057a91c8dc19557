/*
 * Steps that start a new StruXML file: first the source software, then the Eurocode country, which
 * returns the root builder.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Initialize
{
    public interface ISourceSoftWareBuilder
    {
        ICountryBuilder SetSourceSoftware(string sourceSoftware);
    }

    public interface ICountryBuilder
    {
        IFluentStruXML SetCountry(Eurocodetype eurocodeType);
    }

    public interface IPathBuilder
    {
         ISourceSoftWareBuilder SetFullPath(string fullPath);
    }
}

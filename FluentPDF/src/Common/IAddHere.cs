using FluentPDF.File;

namespace FluentPDF.Common
{
    /// <summary>
    /// Places the result on an existing PDF.
    /// </summary>
    public interface IAddHere : IFluentInterface
    {
        /// <summary>
        /// This options overrides a selected area
        /// on a existing pdf and changes the midway somehow.          
        /// </summary>      
        IPdfBuilder AddToDocumentHere();

    }
}

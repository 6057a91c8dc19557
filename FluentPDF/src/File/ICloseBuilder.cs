/*
 * Close returns void, so it ends the fluent chain.
 */
namespace FluentPDF.File
{
    public interface ICloseBuilder : FluentPDF.Common.IFluentInterface
    {
        void Close();
    }
}

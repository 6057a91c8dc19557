/*
 * Single-method contract that maps one input value to one output value.
 */
namespace Fluent.StruXML.Common
{
    public interface IConvert<in TInput, out TOutPut>
    {
        TOutPut Convert(TInput input);
    }
}

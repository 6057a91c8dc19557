/*
 * Attaches a reference name to the current object and returns TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Reference
{
    public interface IReferenceThisObject<out TBuilder> : IFluentInterface
    {
        TBuilder ReferenceForThis(string referenceName);
    }
}

/*
 * Fluent step that sets a Guid and returns the next builder.
 */
using System;

namespace Fluent.StruXML.Common
{
    public interface IGuidBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetGuid(Guid guid);
    }
}

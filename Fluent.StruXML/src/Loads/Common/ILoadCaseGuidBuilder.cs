/*
 * Step that ties a load to a load case by Guid, then hands back TBuilder.
 */
using System;

namespace Fluent.StruXML.Loads.Common
{
    public interface ILoadCaseGuidBuilder<out TBuilder>
    {
        TBuilder LoadCase(Guid guid);
    }
}

/*
 * Step that assigns a load to a structure element by its Guid, then returns TBuilder.
 */
using System;

namespace Fluent.StruXML.Loads.Common
{
    public interface IAssignedToStructure<out TBuilder>
    {
        TBuilder AssignedToStructure(Guid assignedToElementGuid);
    }
}

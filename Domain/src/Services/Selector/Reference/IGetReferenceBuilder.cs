using System;
using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.Selector.Reference
{
    /// <summary>
    /// Get reference interface.
    /// </summary>
    public interface IGetReferenceBuilder : IFluentInterface
    {
        /// <summary>
        /// Get the plane reference of this location.
        /// </summary>
        string Plane();
        /// <summary>
        /// Get the storey reference of this location.
        /// </summary>
        string Storey();
        /// <summary>
        /// Get the storey reference by storey guid.
        /// </summary>
        /// <param name="storeyGuid">Guid of the selected storey.</param>
        string Storey(Guid storeyGuid);
    }
}

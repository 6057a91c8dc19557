using System;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Services.Selector.Location
{
    /// <summary>
    /// Interface of set location builder.
    /// </summary>
    public interface ISetLocationBuilder : IFluentInterface
    {
        /// <summary>
        /// Sets the location by plane; returns this builder so more parts can follow.
        /// </summary>
        ISetLocationBuilder Plane(global::Common.Geometry.Plane plane);
        /// <summary>
        /// Set location by storey.
        /// </summary>
        /// <param name="storeyGuid">Guid of the selected storey.</param>
        ISetLocationBuilder Storey(Guid storeyGuid);

        /// <summary>
        /// Set the location by the selected storey guid and horizontal plane. 
        /// </summary>
        /// <param name="storeyGuid">Guid of the selected storey.</param>
        IBuildingSelector StoreyHorizontalPlane(Guid storeyGuid);
        /// <summary>
        /// Set the location by the selected grid line guid.
        /// </summary>
        /// <param name="gridLineGuid"></param>
        ISetLocationBuilder GridLine(Guid gridLineGuid);
        /// <summary>
        /// Set the location by the selected shell guid.
        /// </summary>
        /// <param name="shellGuid">Guid of the selected shell.</param>
        IBuildingSelector SelectShell(Guid shellGuid);
        /// <summary>
        /// Set the current location configured.
        /// </summary>
        IBuildingSelector SetLocation(bool readLoadsAndReactions = true);
    }
}

using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.Selector.Location
{
    /// <summary>
    /// Interface that implements builders to select location elements.
    /// </summary>
    public interface ILocationBuilder : IFluentInterface
    {
        /// <summary>
        /// Builder to set the location.
        /// </summary>
        ISetLocationBuilder Set { get; }
        /// <summary>
        /// Builder to get the location.
        /// </summary>
        IGetLocationBuilder Get { get; }
    }
}

using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.Selector.Loads
{
    /// <summary>
    /// Load builder.
    /// </summary>
    public interface ILoadBuilder : IFluentInterface
    {
        /// <summary>
        /// Loads builder selector to set loads.
        /// </summary>
        ISetLoadBuilder Set { get; set; }
        /// <summary>
        /// Loads builder selector to get loads.
        /// </summary>
        IGetLoadBuilder Get { get; }
    }
}

using Domain.Services.Selector.Location;
using Domain.Services.Selector.Loads;
using Domain.Services.Selector.Reactions;
using Domain.Services.Selector.Reference;

namespace Domain.Services.Selector
{
    /// <summary>
    /// Service data selector.
    /// </summary>
    public interface IDataSelector
    {
        #region Sub-Selectors

        /// <summary>
        /// Builder to get or set the location for this DataSelector.
        /// </summary>
        ILocationBuilder Location { get; }
        /// <summary>
        /// Builder to get or set Loads and loads references data.
        /// </summary>
        ILoadBuilder Loads { get; }
        /// <summary>
        /// Builder to get or set reference data.
        /// </summary>
        IGetReferenceBuilder Reference { get; }
        /// <summary>
        /// Builder to get reactions data.
        /// </summary>
        IGetReactionsBuilder GetReactions { get; }

        #endregion
    }
}

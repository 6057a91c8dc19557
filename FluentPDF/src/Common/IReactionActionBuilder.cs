namespace FluentPDF.Common
{
    /// <summary>
    /// Marks a force whose reaction equals its action.
    /// </summary>
    public interface IReactionActionBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Sets the value of the reaction is equal to the action.
        /// </summary>
        /// <returns></returns>
        TBuilder ActionEqualReaction(bool actionIsEqualToReaction = true);
    }
}

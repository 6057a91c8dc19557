namespace FluentPDF.Common
{
    /// <summary>
    /// Allows only the build method to be related with new
    /// </summary>
    /// <typeparam name="TBuilder">Allows </typeparam>
    public interface IBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Ends the current sub-builder and returns the parent.
        /// </summary>
        TBuilder Build();
    }
}

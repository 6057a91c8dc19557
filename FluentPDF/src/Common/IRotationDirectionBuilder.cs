namespace FluentPDF.Common
{
    /// <summary>
    /// Sets the turning direction of a moment.
    /// </summary>
    public interface IRotationDirectionBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Sets the direction of a load or a moment.
        /// </summary>
        /// <returns></returns>
        TBuilder ClockWise();

        /// <summary>
        /// Sets the direction of a load or a moment.
        /// </summary>
        /// <returns></returns>
        TBuilder CounterClockWise();
    }
}

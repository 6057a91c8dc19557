namespace FluentPDF.Common
{
    /// <summary>
    /// Rotation step.
    /// </summary>
    public interface IRotationBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Sets the direction of a load or a moment.
        /// </summary>
        /// <returns></returns>
        TBuilder Rotate(double rotation);
    }
}

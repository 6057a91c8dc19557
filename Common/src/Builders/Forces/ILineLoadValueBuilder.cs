namespace Common.Builders.Forces
{
  /// <summary>
  /// Interface method for setting the line load value.
  /// </summary>
  /// <typeparam name="TBuilder">The object that holds all methods for the builder.</typeparam>
  public interface ILineLoadValueBuilder<out TBuilder>
  {
    /// <summary>
    /// Set the line load value.
    /// </summary>
    /// <param name="value">Line load as double</param>
    /// <returns>A builder object</returns>
    TBuilder SetLineLoadValue(double value);
  }
}

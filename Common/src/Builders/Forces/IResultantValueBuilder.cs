namespace Common.Builders.Forces
{
  /// <summary>
  /// Interface method for setting the resultant value.
  /// </summary>
  /// <typeparam name="TBuilder">The object that holds all methods for the builder.</typeparam>
  public interface IResultantValueBuilder<out TBuilder>
  {
    /// <summary>
    /// Set the resultant value.
    /// </summary>
    /// <param name="value">Resultant as double</param>
    /// <returns>A builder object</returns>
    TBuilder SetResultantValue(double value);
  }
}

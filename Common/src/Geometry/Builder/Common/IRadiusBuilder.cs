using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// Building facade methods for setting the radius of <see cref="IFluentInterface"/> objects.
  /// </summary>
  public interface IRadiusBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Sets the radius of <see cref="IRadiusBuilder{TBuilder}"></see>
    /// <para>TBuilder is different from where it is implemented, but the methods are the same.</para>
    /// </summary>
    /// <param name="radius">The radius of type double to be set.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>Radius of type TBuilder which can vary depending on implementation.</returns>
    TBuilder Radius(double radius);
  }
}

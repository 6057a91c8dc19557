using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size
{
  /// <summary>
  /// Interface method for setting the height of a given object.
  /// </summary>
  /// <typeparam name="TFacade">The facade object, referred to IFacade, that holds all methods for the facade.</typeparam>
  public interface IHeightBuilder<out TFacade> : IFluentInterface
  {
    /// <summary>
    /// Set the height of an object
    /// </summary>
    /// <param name="height">Height as double</param>
    /// <returns>The facade object holding all methods.</returns>
    TFacade Height(double height);
  }
}

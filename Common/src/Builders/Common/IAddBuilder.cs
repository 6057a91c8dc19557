namespace Common.Builders.Common
{
  /// <summary>
  /// Used for adding something to an object e.g. video, application etc.
  /// You can use the Interfaces to combine different actions.
  /// </summary>
  /// <typeparam name="T"> Type of object you can add.</typeparam>
  /// <typeparam name="TBuilder"> The builder that holds all methods you can call.</typeparam>
  public interface IAddBuilder<out TBuilder, in T> : InversionOfControl.FluentAPI.IFluentInterface
  {
    /// <summary>
    /// Returns TBuilder so calls can chain. TBuilder is covariant (out) and T is contravariant
    /// (in).
    /// </summary>
    TBuilder Add(T toAdd);
    TBuilder AddRange(System.Collections.Generic.IEnumerable<T> toAdd);
  }
}

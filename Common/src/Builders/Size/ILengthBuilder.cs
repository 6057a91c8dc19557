using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size
{
  /// <summary>
  /// Named SetLength, while the height and width builders use the bare names Height and Width.
  /// </summary>
  public interface ILengthBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Set the length of an object
    /// </summary>
    /// <param name="length">The length</param>
    TBuilder SetLength(double length);
  }
}

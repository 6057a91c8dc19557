namespace Common.Builders.Common
{
  /// <summary>
  /// Used for adding a title to a window and using it as the header.
  /// </summary>
  public interface ITitleBuilder<out TBuilder> : InversionOfControl.FluentAPI.IFluentInterface
  {
    /// <summary>
    /// Sets the title to a window and additionally uses the title as header, if not header is set.
    /// </summary>
    TBuilder SetTitle(string title);
  }
}

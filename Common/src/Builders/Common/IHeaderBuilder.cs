namespace Common.Builders.Common
{
  /// <summary>
  /// Used for setting the context header.
  /// </summary>
  /// <typeparam name="T">Type of object to return</typeparam>
  public interface IHeaderBuilder<out T>
  {
    /// <summary>
    /// Set the header for the content panel.
    /// </summary>
    /// <param name="headerText"></param>
    /// <returns></returns>
    T SetHeader(string headerText);
  }
}

namespace Common.Builders.Common
{
  /// <summary>
  /// Standard interface for setting a parent
  /// </summary>
  /// <typeparam name="TParent"></typeparam>
  public interface ISetParentBuilder<TParent>
  {
    /// <summary>
    /// The parent to set
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    TParent SetParent(TParent parent);
  }
}

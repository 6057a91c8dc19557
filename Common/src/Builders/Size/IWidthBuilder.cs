using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size
{
  /// <summary>
  /// Used as IWidthBuilder&lt;IHeightBuilder&lt;...&gt;&gt;, so width is always set before height.
  /// </summary>
  public interface IWidthBuilder<out TFacade> : IFluentInterface
  {
    /// <summary>
    /// Set the width of an object
    /// </summary>
    /// <param name="width"></param>
    /// <returns></returns>
    TFacade Width(double width);
  }
}
